/*
 * Displays one VIP shop item row and decides what its button does. InitItem fills the icon,
 * quality, name, description and owned count, caches the shop price and its currency, and picks a
 * buy or use look for the button. While the row is active it follows item-change events for its
 * own item, so the count and the button look stay current. A click goes to the shop buy flow when
 * none are owned, and otherwise opens the use tips for the owned item.
 */
using UnityEngine;
using SoltaTo.PB.Table;

public class VipPropWindow : UIBase
{
    #region path
    const string propSprite = "Sprite/PropSprite";
    const string propNum = "Sprite/PropNum";
    const string propName = "PropName";
    const string propDescription = "PropDescription";
    const string coinSpr = "UseBtn/CoinSpr";
    const string goldNumLbl = "UseBtn/GoldNumLbl";
    const string qualitySpr = "Sprite/Quality";
    const string useBtn = "UseBtn";
    const string useBtnLabel = "UseBtn/UseBtnLabel";
    #endregion

    /// <summary>
    /// The table ID of the shown item; set in InitItem and compared against event IDs in
    /// OnItemChangedEvent.
    /// </summary>
    public int ID { get; set; }
    /// <summary>
    /// is金币足够的，can直接购买
    /// </summary>
    private bool isEnough=false;
    /// <summary>
    ///货币id
    /// </summary>
    private int needItemID;
    /// <summary>
    /// Kept from InitItem so the click handler can reach the item ID and the ShopID.
    /// </summary>
    private ItemPB itemPBData = null;

    protected override void OnInit()
    {
        Trans.Init(new string[] { propSprite, propNum, propName, propDescription, coinSpr, goldNumLbl, qualitySpr, useBtn, useBtnLabel });
        Trans[useBtn].onClick = OnUseBtnClick;
    }

    protected override void OnEnable()
    {
        // The subscription follows the active state, so a pooled row that is disabled stops
        // reacting to item changes and resumes when it is enabled again.
        Singleton<ServerDataMgr>.Instance.OnItemChanged += OnItemChangedEvent;
    }

    protected override void OnDisable()
    {
        Singleton<ServerDataMgr>.Instance.OnItemChanged -= OnItemChangedEvent;
    }

    private void OnItemChangedEvent(int id, int count, int variable)
    {
        // Events for other item IDs are ignored.
        if (id == ID)
        {
            Trans[propNum].text = count.ToString();
            // The label uses the event count, but the branch rereads the owned count. Zero
            // switches to the orange buy look with the shop price; anything else shows the green
            // use look, as in InitItem.
            if (Singleton<ServerDataMgr>.Instance.GetItemInfoNum(ID) == 0)
            {
                Trans[useBtn].spriteName = "TY_OrangeButton5";
                Trans[coinSpr].gameObject.SetActive(true);
                Trans[goldNumLbl].gameObject.SetActive(true);
                Trans[useBtnLabel].gameObject.SetActive(false);
                Trans[goldNumLbl].text = UIUtil.XLAT(TableDataMgr.GetTable<ShopTable>().GetMoneyByPropID(ID).ToString(), true, false);
            }
            else
            {
                Trans[useBtn].spriteName = "TY_GreenButton6";
                Trans[coinSpr].gameObject.SetActive(false);
                Trans[goldNumLbl].gameObject.SetActive(false);
                Trans[useBtnLabel].gameObject.SetActive(true);
                Trans[useBtnLabel].text = UIUtil.XLAT("VipUse", true, false);
            }
        }
    }

    /// <summary>
    /// use按钮点击
    /// </summary>
    private void OnUseBtnClick()
    {
        //if当showing数量为0时
        if (Singleton<ServerDataMgr>.Instance.GetItemInfoNum(itemPBData.ID) == 0)
        {
            //if金币足够 直接购买
            if (isEnough)
            {
                // isEnough was computed once in InitItem. This passes the ShopID and false to the
                // shop buy flow.
                AppFacade.Instance.SendNotification("ShowShopBuyItem", itemPBData.ShopID, false);
            }
            else
            {
                //if货币为抽卡币
                if (needItemID == (int)ItemBaseType.Gold)
                {
                    // When the price can't be paid, the message depends on the currency: gold gets
                    // one text, and any other currency gets another.
                    Singleton<UIMgr>.Instance.MsgBox(LocalizationMgr.GetLanguage("AltarText10"), MB.COMMON);
                }
                else
                {
                    Singleton<UIMgr>.Instance.MsgBox(LocalizationMgr.GetLanguage("Error8001"), MB.COMMON);
                }
            }
        }
        else
        {
            // With items owned, this wraps the player's server item record, not the table row, for
            // the tips window.
            ItemBase item = new ItemBase(Singleton<ServerDataMgr>.Instance.GetItemInfo(itemPBData.ID), ItemType.propItem);
            AppFacade.Instance.SendNotification("show_ues_vip_prop_tips", item);
        }
    }

    /// <summary>
    /// 初始化
    /// </summary>
    /// <param name="itemData"></param>
    public void InitItem(ItemPB itemData)
    {
        itemPBData = itemData;
        // Setting ID here is what links later item-change events to this row.
        ID = itemData.ID;
        ItemBase itemBase = new ItemBase(ID, ItemType.propItem);
        // Quality comes from the item's config record through ItemBase; the icon comes straight
        // from the table row.
        Trans[qualitySpr].sprite.spriteName = DataUtil.GetPropQualityName(itemBase.CfgData.Quality, false);
        Trans[propSprite].sprite.spriteName = itemData.Icon;
        Trans[propNum].text = UIUtil.GetBoldBBCodeString(Singleton<ServerDataMgr>.Instance.GetItemInfoNum(itemData.ID).ToString());
        Trans[propName].text = UIUtil.XLAT(itemData.Name, true, false);
        Trans[propDescription].text = UIUtil.XLAT(itemData.Txt, false, false);
        //if将itemdata转为需要花费的金币
        ShopPB shopData = TableDataMgr.GetTable<ShopTable>().GetData(itemData.ShopID);
        if (shopData == null)
        {
            // Without a shop row the method stops after the text fields, so needItemID, isEnough
            // and the button look keep their previous values.
            Debuger.LogError("shopData is null");
            return;
        }
        // Compares the price against the count of the currency that NeedItem names; equal counts
        // count as enough.
        needItemID = shopData.NeedItem.ItemID;
        isEnough = shopData.NeedItem.Count <= Singleton<ServerDataMgr>.Instance.GetItemInfoNum(needItemID);
        // Zero owned shows the orange buy button with the price from the shop table; otherwise the
        // green use button is shown.
        if (Singleton<ServerDataMgr>.Instance.GetItemInfoNum(itemData.ID) == 0)
        {            
            Trans[useBtn].spriteName = "TY_OrangeButton5";
            Trans[coinSpr].gameObject.SetActive(true);
            Trans[goldNumLbl].gameObject.SetActive(true);
            Trans[useBtnLabel].gameObject.SetActive(false);
            Trans[goldNumLbl].text = UIUtil.XLAT(TableDataMgr.GetTable<ShopTable>().GetMoneyByPropID(itemData.ID).ToString(), true, false);
        }
        else
        {
            Trans[useBtn].spriteName = "TY_GreenButton6";
            Trans[coinSpr].gameObject.SetActive(false);
            Trans[goldNumLbl].gameObject.SetActive(false);
            Trans[useBtnLabel].gameObject.SetActive(true);
            Trans[useBtnLabel].text = UIUtil.XLAT("VipUse", true, false);
        }
    }
}
