using SoltaTo.PB.Table;

/// <summary>
/// Rename popup: names are trimmed, 3 to 12 characters, paid with the rename card if one is held,
/// otherwise with currency.
/// </summary>
public class LionRenamePopup : UIPopup
{
    private const string changeNameInput = "ChangeNameInput";
    private const string ChangeNameLabel = "ChangeNameInput/ChangeNameLabel";
    private const string confirmBtn = "ConfirmBtn";
    private const string confirmLbl = "ConfirmBtn/ConfirmLbl";
    private const string goldNumLbl = "ConfirmBtn/GoldSpr/GoldNumLbl";
    private const string goldSpr = "ConfirmBtn/GoldSpr";
    private const string desLbl = "DesLbl";
    private const string LabelTitle = "LabelTitle";
    public const string close = "close";
    private bool isEnough = false;
    private int needItemID = 0;
    private ItemBase itembase;
    private bool isName = false;

    protected override void OnInit()
    {
        Trans.Init(changeNameInput, confirmBtn,LabelTitle);
        Trans[changeNameInput].inputOnChange = OnInputNameChange;
        Trans[changeNameInput].inputOnSubmit = OnInputNameSubmit;
        Trans[confirmBtn].onClick = () => { OnConfirmBtnClick(); };
    }

    public void InitWindow()
    {
        Trans[LabelTitle].text = UIUtil.XLAT("ItemName203");
        Trans[desLbl].text = UIUtil.XLAT("LetterComposition");
        LionData curLion = Singleton<LionDataCenter>.Instance.GetCurLion();
        if (curLion == null)
        {
            return;
        }
        Trans[ChangeNameLabel].text = curLion.name;
        var id = 1103045;
        itembase = new ItemBase(id, ItemType.propItem);
        if (itembase.CfgData == null)
        {
            return;
        }

        var shopData = TableDataMgr.GetTable<ShopTable>().GetData(itembase.CfgData.ShopID);
        // Compares the shop price against the held amount of the currency the shop entry names.
        isEnough = shopData.NeedItem.Count <= Singleton<ServerDataMgr>.Instance.GetItemInfoNum(shopData.NeedItem.ItemID);
        needItemID = shopData.NeedItem.ItemID;//货币类型
        // Without a card the price label is shown in place of the confirm label, and the confirm
        // path asks to pay currency.
        if (itembase.GetBagCount() == 0)
        {
            Trans[goldSpr].gameObject.SetActive(true);
            Trans[confirmLbl].gameObject.SetActive(false);
            Trans[goldNumLbl].text = TableDataMgr.GetTable<ShopTable>()
                .GetMoneyByPropID(itembase.Id).ToString();
        }
        else
        {
            Trans[goldSpr].gameObject.SetActive(false);
            Trans[confirmLbl].gameObject.SetActive(true);
        }
    }

    private void OnInputNameChange()
    {
        string str = Trans[changeNameInput].input.value;
        // Input is cut to 12 trimmed characters as soon as it reaches 12, with a toast.
        if (str.Trim().Length >= 12)
        {
            Singleton<UIMgr>.Instance.Toast("GuildNameExceeds".XLAT());
            string inputNameStr = str.Trim().Substring(0, 12);
            UpdateNameView(inputNameStr);
        }
    }

    private void OnInputNameSubmit()
    {
        string nameInputStr = Trans[changeNameInput].input.value;
        string inputNameStr = nameInputStr.Trim();
        UpdateNameView(inputNameStr);
        isName = false;
        if (!MinNameValidate(inputNameStr))
        {
            //toast
            Singleton<UIMgr>.Instance.Toast("GuildNameLess".XLAT());
        }else
	    {
            isName = true;
	    }

    }

    private bool MinNameValidate(string name)
    {
        int res = name.Length;
        if (res < 3) return false;

        return true;
    }

    public void UpdateNameView(string name)
    {
        Trans[changeNameInput].input.value = name;
    }

    private void OnConfirmBtnClick()
    {
        // Submitting again trims and validates the name, setting isName before the branch below.
        OnInputNameSubmit();
        if (isName)
        {
            if (itembase.GetBagCount() == 0)
            {
                string desc = "Lion_Rename2".XLAT();
                if (desc.Contains("{0}"))
                {
                    desc = string.Format(desc, Trans[goldNumLbl].text);
                }

                Singleton<UIMgr>.Instance.MsgBox(desc, MB.NO_CANCEL_COMMON, string.Empty, string.Empty)
                    .OnConfirm(() =>
                    {
                        if (isEnough)
                        {
                            BaseProxy<LionProxy>.Instance.SendLionRenameReq(Trans[changeNameInput].input.value);
                        }
                        else if (needItemID == (int)ItemBaseType.Gold)
                        {
                            Singleton<UIMgr>.Instance.MsgBox(LocalizationMgr.GetLanguage("AltarText10"),
                                MB.COMMON, string.Empty, string.Empty);
                        }
                        else
                        {
                            Singleton<UIMgr>.Instance.MsgBox(LocalizationMgr.GetLanguage("Error8001"), MB.COMMON,
                                string.Empty, string.Empty);
                        }
                    });
            }
            else
            {
                string desc = "Lion_Rename1".XLAT();
                if (desc.Contains("{0}"))
	            {
                    desc = string.Format(desc, itembase.GetColorDisplayName());
	            }
                Singleton<UIMgr>.Instance.MsgBox(desc, MB.NO_CANCEL_COMMON, string.Empty, string.Empty)
                    .OnConfirm(() =>
                    {
                        BaseProxy<LionProxy>.Instance.SendLionRenameReq(Trans[changeNameInput].input.value);
                    });
            }
        }
    }

    public override void OnPreClose()
    {
        Broadcast(PreClose);
    }
}
