/*
 * Defines the unlock popup and the small data types the unlock flow passes around. In Start,
 * UnlockLandGroupWindow reads the chosen group from UnlockLandGroupProxy and shows either the four
 * basic resource costs or a single item cost. While filling the labels, it colors each cost by
 * comparing it with the player's holdings and clears bResEnough on any shortfall. The confirm
 * button broadcasts that flag and the cancel button broadcasts cancel; the mediator handles both.
 */
using System.Collections.Generic;
using SoltaTo.PB.Proto;
using SoltaTo.PB.Table;
using UnityEngine;
using PureMVC.Interfaces;

/// <summary>
/// Trigger keys carried in UnlockLandGroupStateVO.strTrigger and matched by the mediator's state
/// switch.
/// </summary>
public class UnlockLandGroupTrigger
{
    public const string strToNormal = "toNormal";
    public const string strToGrey = "toGrey";
    public const string strToFadeout = "toFadeout";
}

/// <summary>
/// 发送的解锁地表完成度改变的数据
/// </summary>
public class UnlockLandGroupStateVO
{
    /// <summary>
    /// strLandGroupID is a string, matching the string key that AreaGroupMgr.GetAreaGroup takes.
    /// </summary>
    public UnlockLandGroupStateVO() { }

    public string strLandGroupID {get; set; }
    public string strTrigger { get; set; }
}

/// <summary>
/// 城堡外的九个区域
/// </summary>
public class OutCityLandGroup
{
    /// <summary>
    /// 区域是否是开启状态
    /// </summary>
    public bool bOpen { get; set; }
    /// <summary>
    /// 区域ID
    /// </summary>
    public int areaID { get; set; }
    /// <summary>
    /// 该区域相关的地块ID
    /// </summary>
    public List<int> positionIDLst
    {
        get { return mPositionIDLst; }
        set { mPositionIDLst = value; }
    }
    /// <summary>
    /// Starts as an empty list, so positionIDLst is non-null unless a null is assigned through the
    /// setter.
    /// </summary>
    private List<int> mPositionIDLst = new List<int>();
}

class UnlockLandGroupWindow : UIPopup
{
    #region UI paths

    private const string titleLbl = "BgSpr/titleLbl";
    private const string descLbl = "descLbl";
    private const string foodLbl = "resContainer/normalResContainer/foodLbl";
    private const string foodSpr = "resContainer/normalResContainer/foodSpr";
    private const string woodLbl = "resContainer/normalResContainer/woodLbl";
    private const string woodSpr = "resContainer/normalResContainer/woodSpr";
    private const string ironLbl = "resContainer/normalResContainer/ironLbl";
    private const string ironSpr = "resContainer/normalResContainer/ironSpr";
    private const string silverLbl = "resContainer/normalResContainer/silverLbl";
    private const string silverSpr = "resContainer/normalResContainer/silverSpr";
    private const string itemSpr = "resContainer/itemResContainer/itemLbl/itemSpr";
    private const string itemLbl = "resContainer/itemResContainer/itemLbl";
    private const string cancelBtn = "cancelBtn";
    private const string confirmBtn = "confirmBtn";
    private const string normalResContainer = "resContainer/normalResContainer";
    private const string itemResContainer = "resContainer/itemResContainer";
    private const string confirm_lbl = "confirmBtn/confirmLbl";
    private const string cancel_lbl = "cancelBtn/cancelLbl";
    #endregion

    #region Member ----- 数据成员

    /// <summary>
    /// Event names the mediator subscribes to; confirm carries bResEnough.
    /// </summary>
    public const string cancel = "cancel";
    public const string confirm = "confirm";

    /// <summary>
    /// Starts true and is only ever set false, by SetResLblColor or UpdateItemResView when a cost
    /// exceeds holdings; nothing resets it for this window instance.
    /// </summary>
    private bool bResEnough = true;

    #endregion

    protected override void OnInit()
    {
        #region node init ...
        Trans.Init(descLbl, titleLbl, foodLbl, foodSpr, woodLbl, woodSpr, silverLbl, silverSpr, itemSpr, itemLbl, normalResContainer, itemResContainer, ironLbl, ironSpr);
        Trans[cancelBtn].onClick = delegate ()
        {
            Broadcast(cancel);
        };
        Trans[confirmBtn].onClick = delegate ()
        {
            // The flag is read at click time, so it reflects the checks done in Start.
            Broadcast<bool>(confirm, bResEnough);
        };
        #endregion
    }

    void Start()
    {
        Trans[confirm_lbl].text = UIUtil.XLAT("Determine", true, true);
        Trans[cancel_lbl].text = UIUtil.XLAT("Cancel", true, true);

        UnlockLandGroupProxy proxy = AppFacade.Instance.RetrieveProxy(UnlockLandGroupProxy.NAME) as UnlockLandGroupProxy;
        
        // Group IDs below 10 use the resource panel and any other ID uses the item panel, e.g. ID
        // 3 shows resources and ID 12 shows one item.
        if(proxy.curLandGroupID < 10)
        {
            Trans[titleLbl].text = UIUtil.XLAT("UnlockGroup", true, false);
            // The description is filled with the number of grid plots in the group.
            Trans[descLbl].text = string.Format(UIUtil.XLAT("UnlockGroupDesc"), Singleton<ServerDataMgr>.Instance.GetGridNumByLandGroupID(proxy.curLandGroupID));
            SetNormalResContainerState(true);
            SetItemResContainerState(false);
            // Costs are written first, then RefreshResView hides each basic resource whose ID is
            // absent from OpenNeed.
            UpdateNormalResView(proxy);
            RefreshResView();
        }
        else
        {
            Trans[titleLbl].text = UIUtil.XLAT("UnlockadvancedGroup", true, false);
            Trans[descLbl].text = UIUtil.XLAT("UnlockadvancedGroupDesc");
            SetNormalResContainerState(false);
            SetItemResContainerState(true);
            UpdateItemResView(proxy);
        }
    }

    /// <summary>
    /// 刷新Res的Label和Icon显示
    /// </summary>
    void RefreshResView() 
    {
        // Collects the item IDs of all OpenNeed entries so each basic resource can be checked for
        // presence.
        List<int> resIdList = new List<int>();
        List<ItemField> needResList = BaseProxy<UnlockLandGroupProxy>.Instance.curLandGroupData.OpenNeed;
        for (int i = 0; i < needResList.Count; i++) 
        {
            resIdList.Add(needResList[i].ItemID);
        }
        
        // This only hides; a required resource keeps the visibility set by the Helper calls in
        // UpdateNormalResView.
        if (!resIdList.Contains((int)ItemBaseType.Food)) 
        {
            Trans[foodLbl].activeSelf = false;
            Trans[foodSpr].activeSelf = false;
        }
        if (!resIdList.Contains((int)ItemBaseType.Wood))
        {
            Trans[woodLbl].activeSelf = false;
            Trans[woodSpr].activeSelf = false;
        }
        if (!resIdList.Contains((int)ItemBaseType.Iron))
        {
            Trans[ironLbl].activeSelf = false;
            Trans[ironSpr].activeSelf = false;
        }
        if (!resIdList.Contains((int)ItemBaseType.Silver))
        {
            Trans[silverLbl].activeSelf = false;
            Trans[silverSpr].activeSelf = false;
        }
       
    }

    void UpdateNormalResView(UnlockLandGroupProxy proxy)
    {
        List<ItemField> needResList = proxy.curLandGroupData.OpenNeed;
        // Each basic-resource entry writes its count and color; non-basic IDs are logged and
        // skipped, and a resource listed twice keeps the last entry's text.
        for (int i = 0;i<proxy.curLandGroupData.OpenNeed.Count;i ++)
        {
            switch(needResList[i].ItemID)
            {
                case (int)ItemBaseType.Food:
                    {
                        Trans[foodLbl].text = needResList[i].Count.ToString();
                        SetResLblColor(ItemBaseType.Food,needResList[i].Count, foodLbl);
                        break;
                    }
                case (int)ItemBaseType.Wood:
                    {
                        Trans[woodLbl].text = needResList[i].Count.ToString();
                        SetResLblColor(ItemBaseType.Wood,needResList[i].Count, woodLbl);
                        break;
                    }
                case (int)ItemBaseType.Iron:
                    {
                        Trans[ironLbl].text = needResList[i].Count.ToString();
                        SetResLblColor(ItemBaseType.Iron,needResList[i].Count , ironLbl);
                        break;
                    }
                case (int)ItemBaseType.Silver:
                    {
                         Trans[silverLbl].text = needResList[i].Count.ToString();
                         SetResLblColor(ItemBaseType.Silver,needResList[i].Count,silverLbl);
                         break;
                    }
                default:
                    {
                         Debuger.LogError("UnlockLandGroupWindow UpdateNormalResView() Not Base Res Type!" + needResList[i].ItemID);
                         break;
                    }
            }
        }
        
        // refresh res icon and lbl
        Singleton<Helper>.Instance.ShowResByChengBaoLv(Trans[foodLbl], Trans[woodLbl], Trans[ironLbl], Trans[silverLbl]);
        // Icons go through the same Helper call as the labels, so each icon's visibility follows
        // its label.
        Singleton<Helper>.Instance.ShowResByChengBaoLv(Trans[foodSpr], Trans[woodSpr], Trans[ironSpr], Trans[silverSpr]);
    }

    void SetResLblColor(ItemBaseType itemBaseType, int needCount, string path)
    {
        // A needed amount equal to holdings counts as enough, e.g. need 500 with 500 owned shows
        // yellow, while 499 owned shows red and clears bResEnough.
        if (needCount <= Singleton<ServerDataMgr>.Instance.GetItemInfoBaseNum(itemBaseType))
        {
            Trans[path].color = ConstColor.LightYellow;
        }
        else
        {
            Trans[path].color = ConstColor.LightRed;
            bResEnough = false;
        }
    }

    void UpdateItemResView(UnlockLandGroupProxy proxy)
    {
        // The number of extra groups already opened selects which OpenNeed entry applies, e.g.
        // after 1 extra group the cost is OpenNeed[1].
        int extraLandGroupOpenedAmt = Singleton<ServerDataMgr>.Instance.GetExtraLandGroupOpenAmt();
        // Once that number reaches the list length there is no cost entry left, so the item panel
        // is left unfilled.
        if (extraLandGroupOpenedAmt >= proxy.curLandGroupData.OpenNeed.Count)
        {
            Debuger.LogError("UnlockLandGroupWindow UpdateItemResView() extraLandGroupOpenedAmt greater than OpenNeed!");
            return;
        }

        // Icon and name come from the item-table row for that entry's item ID; a missing row also
        // leaves the panel unfilled.
        ItemPB itemPB = TableDataMgr.GetTable<ItemTable>().GetData(proxy.curLandGroupData.OpenNeed[extraLandGroupOpenedAmt].ItemID);
        if (itemPB == null)
        {
            Debuger.LogError("UnlockLandGroupWindow UpdateItemResView() No Find ItemPB!" + proxy.curLandGroupData.OpenNeed[extraLandGroupOpenedAmt].ItemID);
            return;
        }

        Trans[itemSpr].spriteName = itemPB.Icon;
        // The label text is the translated item name followed by " x " and the needed count.
        Trans[itemLbl].text = UIUtil.XLAT(itemPB.Name) + " x " + proxy.curLandGroupData.OpenNeed[extraLandGroupOpenedAmt].Count;

        ItemsField itemInfo = new ItemsField();
        // Holdings for the item are read through the out parameter and compared with the needed
        // count below.
        Singleton<ServerDataMgr>.Instance.GetItemInfo(itemPB.ID, out itemInfo);

        if (itemInfo == null)
        {
            Debuger.LogError("UnlockLandGroupWindow UpdateItemResView() No Find Correct Item ID! " + itemPB.ID);
            return;
        }

        // Same rule as the resource path: a needed amount equal to the owned count is enough;
        // otherwise the label turns red and bResEnough is cleared.
        if(proxy.curLandGroupData.OpenNeed[extraLandGroupOpenedAmt].Count <= itemInfo.count)
        {
            Trans[itemLbl].color = ConstColor.LightYellow;
        }
        else
        {
            Trans[itemLbl].color = ConstColor.LightRed;
            bResEnough = false;
        }
    }

    /// <summary>
    /// Shows or hides the whole resource container; together with SetItemResContainerState, Start
    /// leaves exactly one of the two visible.
    /// </summary>
    void SetNormalResContainerState(bool bState)
    {
        if(bState)
        {
            Trans[normalResContainer].gameObject.SetActive(true);
        }
        else
        {
            Trans[normalResContainer].gameObject.SetActive(false);
        }
    }

    void SetItemResContainerState(bool bState)
    {
        if (bState)
        {
            Trans[itemResContainer].gameObject.SetActive(true);
        }
        else
        {
            Trans[itemResContainer].gameObject.SetActive(false);
        }
    }
}
