/*
 * Builds and serves the shop's display records by combining the static shop and item tables with
 * the player's held item counts from ServerDataMgr. Init fills one cached list per shop tab.
 * GetShopList and GetShopItemVO read the list for the current TabType, sorted by each row's Sort
 * field. GetShopItemVOByID builds a fresh record for a single row on demand. InitItemVO is the
 * shared builder: it nulls the record for rows that are not sold or whose item or price entries
 * are missing, so callers must check the ref result.
 */
using SoltaTo.PB.Proto;
using System.Collections.Generic;
using SoltaTo.PB.Table;
using DataTable = SoltaTo.PB.Table.TableDataMgr;
using System;

public class ShopDataCenter : Singleton<ShopDataCenter>
{
    #region Const Define
    /// <summary>
    /// Entries per display row; GetShopItemVO returns exactly this many slots.
    /// </summary>
    public const int ShopViewCol = 1;
    #endregion

    /// <summary>
    /// The tab that GetShopList, TotalCount and GetShopItemVO read from.
    /// </summary>
    public ShopShowType TabType = ShopShowType.Supply;

    private Dictionary<ShopShowType, List<ShopItemVO>> shopDic = new Dictionary<ShopShowType, List<ShopItemVO>>();

    public void Init()
    {
        AddShopDict(ShopShowType.Supply, InitListData(ShopShowType.Supply));
        AddShopDict(ShopShowType.Battle, InitListData(ShopShowType.Battle));
        AddShopDict(ShopShowType.Dress, InitListData(ShopShowType.Dress));
        AddShopDict(ShopShowType.Other, InitListData(ShopShowType.Other));
    }

    private void AddShopDict(ShopShowType tabType, List<ShopItemVO> list)
    {
        // A tab that is already present keeps its first list, so calling Init again does not
        // refresh the cached records or their held counts.
        if (!shopDic.ContainsKey(tabType))
        {
            shopDic.Add(tabType, list);
        }
    }

    private List<ShopItemVO> InitListData(ShopShowType type)
    {
        List<ShopItemVO> resultList = new List<ShopItemVO>();
        List<ShopPB> list = DataTable.GetTable<ShopTable>().GetDataBySubType((int)type);
        for (int i = 0; i < list.Count; i++)
        {
            ShopItemVO vo = new ShopItemVO();
            // The ref may come back null, and those rows are dropped. The list therefore holds
            // only sellable rows with complete item and price data.
            InitItemVO(list[i], ref vo);

            if (null != vo)
            {
                resultList.Add(vo);
            }
        }

        return resultList;
    }

    private void InitItemVO(ShopPB shopInfo, ref ShopItemVO vo)
    {
        // Sold == 0 marks a row as not for sale.
        if(shopInfo.Sold == 0)
        {
            vo = null;
            return;
        }

        // The sold item is found through its shop ID, while the price currency comes from the
        // row's NeedItem.
        ItemPB itemInfo = DataTable.GetTable<ItemTable>().GetDataByShopID(shopInfo.ID);
        if (null == itemInfo)
        {
            vo = null;
            return;
        }

        ItemPB needItem = DataTable.GetTable<ItemTable>().GetData(shopInfo.NeedItem.ItemID);
        if (null == needItem)
        {
            Debuger.LogError("ItemPB ID=" + shopInfo.NeedItem.ItemID + "Not Find");
            vo = null;
            return;
        }

        // CurrentNum is the held amount of the price currency at build time. It is 0 when the
        // server has no entry for that currency.
        vo.CurrentNum = GetNeedItemCurrentNum(needItem.ID);

        vo.ShopInfo = shopInfo;
        vo.ItemInfo = itemInfo;
        vo.NeedItemInfo = needItem;
    }

    public void GetShopItemVOByID(int shopID, ref ShopItemVO vo)
    {
        ShopPB shopInfo = DataTable.GetTable<ShopTable>().GetData(shopID);
        if (null == shopInfo)
        {
            Debuger.LogError("ShopPB ID=" + shopID + "Not Find");
            vo = null;
            return;
        }

        InitItemVO(shopInfo, ref vo);
        if (null != vo)
        {
            vo.CurrentNum = GetNeedItemCurrentNum(vo.NeedItemInfo.ID);
        }
    }

    public List<ShopItemVO> GetShopList()
    {
        return GetResList(TabType);
    }

    public int TotalCount()
    {
        return GetShopList().Count;
    }

    public int GetNeedItemCurrentNum(int itemID)
    {
        ItemsField itemInfo;
        Singleton<ServerDataMgr>.Instance.GetItemInfo(itemID, out itemInfo);
        if(null == itemInfo)
        {
            Debuger.LogError("ItemPB ID=" + itemID + "Not Find");
            return 0;
        }
        return itemInfo.count;
    }

    

    /// <summary>
    /// 获得当前类型的商品列表
    /// </summary>
    /// <param name="type"></param>
    /// <returns></returns>
    private List<ShopItemVO> GetResList(ShopShowType type)
    {
        if (shopDic.ContainsKey(type))
        {
            // Sorts the cached list in place on every call by ascending Sort and returns that same
            // list, so all callers share it and see the reordering.
            shopDic[type].Sort((ShopItemVO vo1, ShopItemVO vo2) =>
            {
                return vo1.ShopInfo.Sort.CompareTo(vo2.ShopInfo.Sort);
            }
            );
            return shopDic[type];
        }
        // An unknown tab gives null.
        return null;
    }

    public List<ShopItemVO> GetShopItemVO(int index)
    {
        List<ShopItemVO> resultList = new List<ShopItemVO>();

        List<ShopItemVO> list = GetShopList();
        int totalCount = list.Count;
        for (int i = 0; i < ShopViewCol; i++)
        {
            // index is 1-based, so index 1 maps to list[0]. Slots past the end are filled with
            // null, which ShopItem.InitView hides.
            int dataIndex = index - 1 + i;
            if (dataIndex < totalCount)
            {
                resultList.Add(list[dataIndex]);
            }
            else
            {
                resultList.Add(null);
            }
        }
        return resultList;
    }
}
