using System.Collections.Generic;
using UnityEngine;
using SoltaTo.PB.Table;
class LordChangeNameWindow : UIPopup
{
	private const string changeNameInput = "ChangeNameInput";
    private const string ChangeNameLabel = "ChangeNameInput/ChangeNameLabel";
    private const string confirmBtn = "ConfirmBtn";
    private const string confirmLbl = "ConfirmBtn/ConfirmLbl";
    private const string goldNumLbl = "ConfirmBtn/GoldSpr/GoldNumLbl";
    private const string goldSpr = "ConfirmBtn/GoldSpr";
    private const string desLbl = "DesLbl";
    private const string titleLabel = "LabelTitle";
	public const string close = "close";


    bool isEnough;
    int needItemID;

    ItemPB itemPBData;
    bool isName;

    protected override void OnInit()
    {
        Trans.Init( new string[] { changeNameInput,confirmBtn});
        Trans[changeNameInput].inputOnChange = OnInputNameChange;
        Trans[changeNameInput].inputOnSubmit = OnInputNameSubmit;
        Trans[confirmBtn].onClick = () => { OnConfirmBtnClick(); };
    }

    /// <summary>
    /// Sets the change-name flag, then reads the type 4, subtype 4002 item and its shop cost; with
    /// no item or shop row the cost fields stay unset.
    /// </summary>
    public void InitWindow()
    {
        Singleton<LordDataCenter>.Instance.UpdateChangeNameState(true);
        Trans[titleLabel].text = UIUtil.XLAT("LordRenamed");
        Trans[desLbl].text = UIUtil.XLAT("LordName_Desc01");

        Trans[ChangeNameLabel].text =UIUtil.XLAT("LordName_Desc02");
        int itemType = 4;
        int subItemType = 4002;
        List<ItemPB> itemDataList = TableDataMgr.GetTable<ItemTable>().GetDataByTypeAndSub(itemType, subItemType);
        if (itemDataList.Count <= 0)
        {
            Debuger.LogError("itemDataList is null");
            return;
        }
        itemPBData = itemDataList[0];
        ShopPB shopData = TableDataMgr.GetTable<ShopTable>().GetData(itemDataList[0].ShopID);
        if (shopData == null)
        {
            Debuger.LogError("shopData is null");
            return;
        }
        isEnough = shopData.NeedItem.Count <= Singleton<ServerDataMgr>.Instance.GetItemInfoNum(shopData.NeedItem.ItemID);
        needItemID = shopData.NeedItem.ItemID;
        if (Singleton<ServerDataMgr>.Instance.GetItemInfoNum(itemDataList[0].ID) == 0) {
            Trans[goldSpr].gameObject.SetActive(true);
            Trans[confirmLbl].gameObject.SetActive(false);
            Trans[goldNumLbl].text = TableDataMgr.GetTable<ShopTable>().GetMoneyByPropID(itemDataList[0].ID).ToString();
        } else {
            Trans[goldSpr].gameObject.SetActive(false);
            Trans[confirmLbl].gameObject.SetActive(true);
        }
    }
    /// <summary>
    /// Once the trimmed name reaches 12 characters it is cut to the first 12 and a toast is shown.
    /// </summary>
    private void OnInputNameChange()
    {
        string name = Trans[changeNameInput].input.value;
        if (name.Trim().Length >= 12) {
            Singleton<UIMgr>.Instance.Toast (UIUtil.XLAT("GuildNameExceeds"));
            string str1 = name.Trim().Substring(0, 12);
            UpdateNameView(str1);
        }
    }
    /// <summary>
    /// isName is set again on every submit, so a short name after a valid one blocks confirming.
    /// </summary>
    private void OnInputNameSubmit()
    {
        string name = Trans[changeNameInput].input.value;
        string str1 = name.Trim();
        UpdateNameView(str1);
        isName = false;
        if (!MinNameValidate(str1)) {
            Singleton<UIMgr>.Instance.Toast (UIUtil.XLAT ("GuildNameLess"));
            return;
        } else {
            isName = true;
        }

    }

    /// <summary>
    /// Names under 3 characters are rejected; the length is taken after trimming.
    /// </summary>
    private bool MinNameValidate(string name)
    {
        if (name.Length < 3)
        {
            return false;
        }
        return true;
    }

    public void UpdateNameView(string name)
    {
        Trans[changeNameInput].input.value = name;
    }

    /// <summary>
    /// Validates again before storing the name, so text typed without a submit is still checked.
    /// </summary>
    void OnConfirmBtnClick()
    {
        OnInputNameSubmit();
        if (isName)
        {
            Singleton<LordDataCenter>.Instance.UpdateLordName(Trans[changeNameInput].input.value);
            if (Singleton<ServerDataMgr>.Instance.GetItemInfoNum(itemPBData.ID) == 0)
            {
                string dic = string.Format(UIUtil.XLAT("LordName_Desc03"), Trans[goldNumLbl].text);
                Singleton<UIMgr>.Instance.MsgBox(dic, MB.NO_CANCEL_COMMON).OnConfirm(() =>
                {
                    if (isEnough)
                    {

                        AppFacade.Instance.SendNotification(NotifyConst.click_change_name_btn);
                    }
                    else
                    {
                        if (needItemID == (int)ItemBaseType.Gold)
                        {
                            Singleton<UIMgr>.Instance.MsgBox(UIUtil.XLAT("AltarText10"), MB.COMMON);
                        }
                        else
                        {
                            Singleton<UIMgr>.Instance.MsgBox(UIUtil.XLAT("Error8001"), MB.COMMON);
                        }
                    }
                });
            }
            else
            {
                string dic = string.Format(UIUtil.XLAT("LordName_Desc04"));
                Singleton<UIMgr>.Instance.MsgBox(dic, MB.NO_CANCEL_COMMON).OnConfirm(() =>
                {
                    if (Singleton<LordDataCenter>.Instance.isLordChangeName)
                    {
                        AppFacade.Instance.SendNotification(NotifyConst.click_change_name_btn);
                    }
                    else
                    {
                        AppFacade.Instance.SendNotification(NotifyConst.show_change_name_win);
                    }
                });
            }
        }
    }
    
    /// <summary>
    /// Clears the change-name flag before the mediator unhooks.
    /// </summary>
    public override void OnPreClose()
    {
        Singleton<LordDataCenter>.Instance.UpdateChangeNameState(false);
        Broadcast(PreClose);
    }

}
