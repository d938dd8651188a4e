/*
 * One row in the city gain prop list: shows a prop's icon, count, name and description, and offers
 * a Use or a Buy button. RefreshView must run before either button is pressed, because it stores
 * the prop id, the ItemBase and the gold price that the handlers read. Use sends a request to
 * consume the prop, asking for confirmation first when a global buff of the same type is already
 * active. Buy compares the player's gold with the stored price, then either confirms and sends a
 * shop purchase of one unit or shows a not-enough message.
 */
using System;
using UnityEngine;
using SoltaTo.PB.Table;
using SoltaTo.PB.Proto;

public class CityGainUsePropItem : FindNoder
{
    public const string BuyBtn = "BuyButton";
    public const string GoldLabel = "BuyButton/GoldLabel";
    public const string BuyLabel = "BuyButton/BuyLabel";

    public const string UseBtn = "UseButton";
    public const string UseLabel = "UseButton/UseLabel";

    public const string mainText = "mainText";
    public const string subText = "subText";

    public BlockView block;

    public  UIDragScrollView dsc;

    ItemBase data;

    int targetPropId;
    /// <summary>
    /// Assigned in RefreshView only under the same condition that shows the Buy button: none owned
    /// and a nonzero ShopID.
    /// </summary>
    int targetNeedGold;
    
    
    protected override void OnInit()
    {
        Trans.Init(new string[]
                   {
                       BuyBtn, GoldLabel, BuyLabel, 
                       UseBtn, UseLabel, mainText, subText
        });

        block = transform.Find("BlockItem").GetComponent<global::BlockView>();
        dsc = GetComponent<UIDragScrollView>();
        
        InitEvent();
    }

    /// <summary>
    /// Both buttons start hidden each time the row is enabled, until RefreshView picks which to
    /// show.
    /// </summary>
    void OnEnable()
    {
        Trans[BuyBtn].activeSelf = false;
        Trans[UseBtn].activeSelf = false;
    }

    void Start()
    {
        UITransContainer container = Trans;

        container[BuyLabel].text = UIUtil.XLAT("Buy", true, true);
        container[UseLabel].text = UIUtil.XLAT("Use", true, true);
    }

    void InitEvent()
    {
        Trans[UseBtn].onClick = OnUse;
        Trans[BuyBtn].onClick = OnBuy;
    }

    private void OnUse()
    {
        if (data == null || data.CfgData == null)
            return;

        BuffPB table = TableDataMgr.GetTable<BuffTable>().GetDataByName(data.CfgData.GetBuff);
        if (table == null) return;

        // The clash check is by buff type: the prop's buff name is looked up in BuffTable, and
        // that row's Type selects any active global buff of the same type.
        var globalBuff = Singleton<GlobalBuffMgr>.Instance.GetGlobalBuffByType((BuffType)table.Type);
        if (globalBuff != null)
        {
            // Fills the localized GainClash text with the active buff's name first, then the
            // prop's name.
            string str = string.Format(UIUtil.XLAT("GainClash"), globalBuff.displayName, data.displayName);
            
            UIMgr.Instance.MsgBox(str, 46, string.Empty, string.Empty)
                      .OnConfirm(() =>
                                 {
                                     Singleton<BagMgr>.Instance.mProxy.SendUseGlobalBuffItemReq(targetPropId);
                                 });
        }
        else 
        {
            Singleton<BagMgr>.Instance.mProxy.SendUseGlobalBuffItemReq(targetPropId);
        }
    }
    
    private void OnBuy()
    {
        int goldNum = Singleton<ServerDataMgr>.Instance.GetItemInfoBaseNum(ItemBaseType.Gold);

        // Example: a price of 200 with 200 gold passes, since equality counts as affordable; with
        // 199 gold the AltarText10 message is shown instead.
        if (targetNeedGold <= goldNum)  //如果可以购买
        {
            UIMgr.Instance.MsgBox(LocalizationMgr.GetLanguage("AltarText11"),
                46, string.Empty, string.Empty)
                .OnConfirm(() => {
                    ShopProxy shopProxy = AppFacade.Instance.RetrieveProxy(ShopProxy.NAME) as ShopProxy;
                    if (shopProxy == null)
                    {
                        Debuger.LogError("ShopProxy Not Find");
                    }
                    ItemsField itemsChanged = new ItemsField();
                    itemsChanged.item_id = data.CfgData.ShopID;
                    itemsChanged.count = 1;
					shopProxy.SendBuyItemReq(itemsChanged);
                });
        }
        else  //不可以购买 弹出弹窗 提示用户
        {
            UIMgr.Instance.MsgBox(LocalizationMgr.GetLanguage("AltarText10"),
                46, string.Empty, string.Empty);
            
        }
    }
    
    public void RefreshView(int propId)
    {
        dsc.ReFind();

        data = new ItemBase(propId, ItemType.propItem);
        int num = Singleton<ServerDataMgr>.Instance.GetItemInfoNum(propId);

        targetPropId = propId;
        bool isInShop = data.CfgData.ShopID != 0; //商城中 如果商品ID不为0 是能找到该商品的

        if (data.CfgData != null)
        {
            block.InitBlock(data, false, 1, false);
            block.SetCount(num);            

            Trans[mainText].text = data.displayName;
            Trans[subText].text = data.displayDescribe;

            // Use shows when at least one is owned; Buy shows only when none is owned and the prop
            // has a shop entry, so a row can show neither.
            SetBtnType(num > 0, isInShop);

            if (num <= 0 && isInShop)
            {
                ShopPB sTable = TableDataMgr.GetTable<ShopTable>().GetData(data.CfgData.ShopID);
                if (sTable == null)
                {
                    Debuger.LogError("ShopPB ShopID=" + data.CfgData.ShopID + "Not Find");
                    return;
                }

                // The price that is shown and later checked in OnBuy comes from the shop row's
                // NeedItem.Count.
                targetNeedGold = sTable.NeedItem.Count;
                Trans[GoldLabel].text = sTable.NeedItem.Count.ToString();
            }
        }
    }

    void SetBtnType(bool isBagHave, bool isInShop)
    {
        Trans[UseBtn].activeSelf = isBagHave;
        Trans[BuyBtn].activeSelf = !isBagHave && isInShop;
    }

}
