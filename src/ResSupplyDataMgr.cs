/*
 * Builds and keeps, per item subtype, the list of supply items shown in the resource supply
 * window. InitData fills one list per ItemSubType value plus each open shop subtype, turning item
 * table rows into ResSupplyItemVO entries that are either usable (owned) or buyable (has a shop
 * row). TabType picks which list GetResList, GetItemVOByIndex and GetBaseItemInfo read.
 * UpdateItemListVO later patches owned counts in place, so InitData must run first.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using SoltaTo.PB.Proto;
using SoltaTo.PB.Table;

public class ResSupplyDataMgr : Singleton<ResSupplyDataMgr>
{
    /// <summary>
    /// Currently selected tab; drives the no-argument GetResList and the header built by
    /// GetBaseItemInfo.
    /// </summary>
    public ItemSubType TabType = ItemSubType.Food;

    /// <summary>
    /// Keyed by subtype as int; each list is handed out by reference, so callers see later sorts
    /// and updates.
    /// </summary>
    private Dictionary<int, List<ResSupplyItemVO>> resDic = new Dictionary<int, List<ResSupplyItemVO>>();

    public void InitData()
    {
        // Clearing first keeps the Add calls below from throwing on a duplicate key when InitData
        // runs again.
        ClearResDic();

        var vals = Enum.GetValues(typeof(ItemSubType));
        foreach (int v in vals)
        {
            resDic.Add(v, InitListData(v));
        }

        // Shop subtypes that are not ItemSubType members get their own list here; subtypes already
        // added above are skipped.
        List<int> shopTypes = Singleton<QuickBuyUseDataMgr>.Instance.GetOpenShoppingSubTypes();
        if(shopTypes != null && shopTypes.Count > 0)
        {
            foreach (int i in shopTypes)
            {
                if(!resDic.ContainsKey(i))
                {
                    resDic.Add(i, InitListData(i));
                }
            }
        }
    }

    private List<ResSupplyItemVO> InitListData(int type)
    {
        List<ResSupplyItemVO> retList = new List<ResSupplyItemVO>();

        ItemTable itemTable = TableDataMgr.GetTable<ItemTable>();
        // Reads rows with type 1 and the given subtype.
        List<ItemPB> vos = itemTable.GetDataByTypeAndSub(1, type);
        for (int i = 0; i < vos.Count; i++)
        {
            ResSupplyItemVO vo = new ResSupplyItemVO();
            // InitItemVO may set vo to null through the ref parameter, which is how an entry gets
            // dropped.
            InitItemVO(vos[i], ref vo);
            if (vo != null)
                retList.Add(vo);
        }
        return retList;
    }

    private void InitItemVO(ItemPB item, ref ResSupplyItemVO vo)
    {
        // Rules: owned count above 0 gives a usable entry; nothing owned and ShopID 0 drops the
        // item; nothing owned with a shop gives a buyable entry with ItemNum 0. A ShopID whose
        // shop row is missing drops the item even if owned.
        vo.ItemInfo = item;

        int goldCount = 0;
        if (item.ShopID != 0)
        {
            ShopPB shopPB = TableDataMgr.GetTable<ShopTable>().GetData(item.ShopID);
            if(shopPB == null)
            {
                Debuger.LogError("ShopPB ShopID=" + item.ShopID + "Not Find");
                vo = null;
                return;
            }
            goldCount = shopPB.NeedItem.Count;
        }

        ItemsField itemField = Singleton<ServerDataMgr>.Instance.GetItemInfo(item.ID);
        if (itemField != null && itemField.count > 0)
        {
            vo.ItemNum = itemField.count;
            vo.IsNeedBuy = false;
            vo.Gold = goldCount;
        }
        else
        {
            if(item.ShopID == 0)
            {
                vo = null;
                return;
            }

            vo.ItemNum = 0;
            vo.IsNeedBuy = true;
            vo.Gold = goldCount;
        }
    }

    /// <summary>
    /// The default case leaves Icon and Name null and OwnNum 0.
    /// </summary>
    public ResSupplyVO GetBaseItemInfo()
    {
        ResSupplyVO vo = new ResSupplyVO();
        switch(TabType)
        {
            case ItemSubType.Food:
                vo.Icon = "item_food03";
                vo.Name = "Food";
                vo.OwnNum = Singleton<UserDataMgr>.Instance.GetItemInfo(ItemBaseType.Food);
                break;
            case ItemSubType.Wood:
                vo.Icon = "item_wood03";
                vo.Name = "Wood";
                vo.OwnNum = Singleton<UserDataMgr>.Instance.GetItemInfo(ItemBaseType.Wood);
                break;
            case ItemSubType.Iron:
                vo.Icon = "item_iron03";
                vo.Name = "Iron";
                vo.OwnNum = Singleton<UserDataMgr>.Instance.GetItemInfo(ItemBaseType.Iron);
                break;
            case ItemSubType.Silver:
                vo.Icon = "item_silver03";
                vo.Name = "Silver";
                vo.OwnNum = Singleton<UserDataMgr>.Instance.GetItemInfo(ItemBaseType.Silver);
                break;
            default:
                break;
        }
        return vo;
    }

    public List<ResSupplyItemVO> GetResList()
    {
        return GetResList((int)TabType);
    }

    /// <summary>
    /// Index is 0-based into the sorted list for TabType; an index past the end returns null.
    /// </summary>
    public ResSupplyItemVO GetItemVOByIndex(int index)
    {
        List<ResSupplyItemVO> list = GetResList();
        if(index < list.Count)
        {
            return list[index];
        }
        return null;
    }

    public void ClearResDic()
    {
        resDic.Clear();
    }

    /// <summary>
    /// Only items whose Subtypes is a defined ItemSubType are patched, so lists for extra shop
    /// subtypes keep their InitData counts.
    /// </summary>
    public void UpdateItemListVO(int id, int count)
    {
        ItemTable itemTable = TableDataMgr.GetTable<ItemTable>();
        ItemPB item = itemTable.GetData(id);
        if(item == null)
        {
            Debuger.LogError("ItemPB ID=" + id + " Not Find");
            return;
        }

        if(Enum.IsDefined(typeof(ItemSubType), item.Subtypes))
        {
            UpdateResList(item.Subtypes, id, count);
        }
    }

    /// <summary>
    /// Ignores unknown types; Contains compares references, as ResSupplyItemVO does not override
    /// Equals.
    /// </summary>
    private void AddResList(int type, ResSupplyItemVO vo)
    {
        if (!resDic.ContainsKey(type)) return;

        if(!resDic[type].Contains(vo))
        {
            resDic[type].Add(vo);
        }
    }

    public List<ResSupplyItemVO> GetResList(int type)
    {
        bool isSucc = resDic.ContainsKey(type);
        if(isSucc)
        {
            // Sorts in place by ItemInfo.Sort ascending on every call, so indexes from
            // GetItemVOByIndex follow this order.
            resDic[type].Sort(delegate (ResSupplyItemVO vo1, ResSupplyItemVO vo2)
            {
                return vo1.ItemInfo.Sort.CompareTo(vo2.ItemInfo.Sort);
            });

            return resDic[type];
        }
        return null;
    }

    private void UpdateResList(int type, int id, int count)
    {
        // Expects resDic to hold type; an id not in the list is ignored rather than added.
        int index = resDic[type].FindIndex(delegate (ResSupplyItemVO vo)
        {
            return vo.ItemInfo.ID == id;
        });

        if(index != -1)
        {
            resDic[type][index].ItemNum = count;

            // A count of 0 removes items with no shop and turns shop items back into buy entries,
            // matching InitItemVO's rules.
            if (count == 0)
            {
                if (resDic[type][index].ItemInfo.ShopID == 0)
                {
                    resDic[type].Remove(resDic[type][index]);
                }
                else
                {
                    resDic[type][index].IsNeedBuy = true;
                }
            }
            else
            {
                resDic[type][index].IsNeedBuy = false;
            }
        }
    }

    public bool IsResOpenLv(BuildType type)
    {
        int castleLv = Singleton<UserDataMgr>.Instance.CastleLv;

        BuildTable buildTable = TableDataMgr.GetTable<BuildTable>();
        BuildPB buildPB = buildTable.GetData((int)type);
        if(buildPB == null)
        {
            return false;
        }
        // A missing build row counts as not open; otherwise open once the castle level reaches
        // OpnLv.
        return castleLv >= buildPB.OpnLv;
    }
}
