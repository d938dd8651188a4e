/*
 * Confirmation popup for using an item. It shows the item, its owned count and either a plain
 * confirm button or a gold price button. InitView decides whether the player can proceed and
 * stores the result in bEnough. A confirm click then either reports a shortage and closes, or runs
 * OnConfirmOverride and closes.
 */
using UnityEngine;
using SoltaTo.PB.Table;
using System.Collections.Generic;
using System;

public class UseItemSubEnsurePopup : UIPopup
{
    const string PropNameLab = "PropNameLab";
    const string PropDescLab = "PropDescLab";
    const string numLab = "numLab";
    const string ensureBtnProp = "ensureBtnProp";
    const string ensureBtnGold = "ensureBtnGold";
    const string BlockItem = "BlockItem";

    BlockView block;

    /// <summary>
    /// Action supplied by the caller; it runs on confirm only when bEnough is true.
    /// </summary>
    public event System.Action OnConfirmOverride;

    #region Frame
    protected override void OnInit()
    {
        Trans.Init(PropNameLab, PropDescLab, ensureBtnProp, ensureBtnGold, BlockItem, numLab);
        block = Trans[BlockItem].GetComponent<BlockView>();
        InitEvent();
    }

    private void Start()
    {
        Trans[ensureBtnProp].text = UIUtil.XLAT("Confirm", true, true);
    }

    void InitEvent()
    {
        // Both buttons use one handler; InitView decides which one is visible.
        Trans[ensureBtnProp].onClick = Onconfirm;
        Trans[ensureBtnGold].onClick = Onconfirm;
    }


    #endregion
    #region Pubilc Fun




    /// <summary>
    /// Set by InitView: true when the item is owned, or when the player's gold covers the item's
    /// shop price.
    /// </summary>
    bool bEnough;

    public void InitView(int sourcePropCfgId)
    {
        int costItemId = sourcePropCfgId;
        ItemBase item = new ItemBase(costItemId, ItemType.propItem);
        ShopPB shopCfg = null;

        int bagCount = item.GetBagCount();
        block.InitBlock(item, true);
        block.SetCount(bagCount);
        Trans[PropNameLab].text = item.displayName;
        Trans[PropDescLab].text = item.displayDescribe;
        Trans[numLab].text = UIUtil.XLAT("Own") + ":" + DataUtil.NumberFormat(bagCount);

        bEnough = bagCount > 0;
        if (bEnough)
        {
            Trans[ensureBtnProp].activeSelf = true;
            Trans[ensureBtnGold].activeSelf = false;
        }
        else
        {
            ItemBase gold = new ItemBase((int)ItemBaseType.Gold, ItemType.propItem);
            Trans[ensureBtnProp].activeSelf = false;
            Trans[ensureBtnGold].activeSelf = true;
            // The first shop row whose item id matches sets the gold price; any other matches are
            // ignored.
            List<ShopPB> prop = TableDataMgr.GetTable<ShopTable>().GetAllData().FindAll(x => x.PropID.ItemID == costItemId);
            if (prop.Count > 0)
            {
                shopCfg = prop[0];
            }

            if (shopCfg != null)
            {
                Trans[ensureBtnGold].text = UIUtil.GetBoldBBCodeString(DataUtil.NumberFormat(shopCfg.NeedItem.Count));
                // Example: a price of 200 with 150 gold leaves bEnough false, so confirm shows a
                // shortage message.
                bEnough = gold.GetBagCount() >= shopCfg.NeedItem.Count;
            }
            else
            {
                // With no shop row the price shows as ??? and the player can't proceed.
                Trans[ensureBtnGold].text = "???";
                bEnough = false;
            }
        }
    }

    internal void ResetDesc(string v)
    {
        Trans[PropDescLab].text = v;
    }
    void Onconfirm()
    {
        if (!bEnough)
        {
            Singleton<UIMgr>.Instance.MsgBox(LocalizationMgr.GetLanguage("AltarText10"), MsgBoxLevel.Lev1);
            ActiveClose();
            return;
        }
        if (OnConfirmOverride != null)
        {
            OnConfirmOverride();
            ActiveClose();
        }
    }
    void ActiveClose()
    {
        Singleton<UIMgr>.Instance.PopUI(this);
    }
    #endregion
}
