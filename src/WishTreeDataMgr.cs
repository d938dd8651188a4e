/*
 * Caches wish tree counters from server replies: the remaining totals, plus per-item counts of
 * gold uses and clicks keyed by item id. InitWishTreeData loads them from the list reply, and
 * UpdateWishTreeData overwrites them with a reply about one item. The getters return 0 for ids
 * never received.
 */
using System.Collections.Generic;
using UnityEngine;
using SoltaTo.PB.Proto;

class WishTreeDataMgr : Singleton<WishTreeDataMgr>
{
    /// <summary>
    /// Entries are never removed, so an id missing from a later list reply keeps its old count.
    /// </summary>
    Dictionary<int, int> useGoldNumDic = new Dictionary<int, int>();
    Dictionary<int, int> itemClickNumDic = new Dictionary<int, int>();

    public int RemainTotalNum { get; set; }
    public int RemainFreeNum { get; set; }
    public int RemainPropNum { get; set; }
    public int FreeNum { get; set; }
    public int baseNum = 0;
    public bool isShowUseGoldTip = true;
    public void InitWishTreeData(WishTreeListResp data)
    {
        RemainTotalNum = data.remain_total_num;
        RemainFreeNum = data.remain_free_num;
        RemainPropNum = data.remain_prop_num;
        // FreeNum is the sum of remaining free and prop uses, e.g. 2 + 3 = 5.
        FreeNum = RemainFreeNum + RemainPropNum;
        // A repeated item id within one reply overwrites the earlier entry, so the last one wins.
        for (int i = 0; i < data.useGoldInfo.Count; i++)
        {
            if(useGoldNumDic.ContainsKey(data.useGoldInfo[i].item_id))
                useGoldNumDic[data.useGoldInfo[i].item_id] = data.useGoldInfo[i].num;
            else
                useGoldNumDic.Add(data.useGoldInfo[i].item_id, data.useGoldInfo[i].num);
        }
        for (int i = 0; i < data.itemClickInfo.Count; i++)
        {
            if (itemClickNumDic.ContainsKey(data.itemClickInfo[i].item_id))
                itemClickNumDic[data.itemClickInfo[i].item_id] = data.itemClickInfo[i].num;
            else
                itemClickNumDic.Add(data.itemClickInfo[i].item_id, data.itemClickInfo[i].num);
        }
    }

    /// <summary>
    /// Unlike the list reply, this reply carries a single useGoldInfo and a single itemClickInfo
    /// entry instead of lists.
    /// </summary>
    public void UpdateWishTreeData(UseWishTreeItemResp data)
    {
        RemainTotalNum = data.remain_total_num;
        RemainFreeNum = data.remain_free_num;
        RemainPropNum = data.remain_prop_num;
        FreeNum = RemainFreeNum + RemainPropNum;
        // Ids already loaded by InitWishTreeData are updated; a new id in this reply is
        // added.
        if (useGoldNumDic.ContainsKey(data.useGoldInfo.item_id))
            useGoldNumDic[data.useGoldInfo.item_id] = data.useGoldInfo.num;
        else
            useGoldNumDic.Add(data.useGoldInfo.item_id, data.useGoldInfo.num);
        if (itemClickNumDic.ContainsKey(data.itemClickInfo.item_id))
            itemClickNumDic[data.itemClickInfo.item_id] = data.itemClickInfo.num;
        else
            itemClickNumDic.Add(data.itemClickInfo.item_id, data.itemClickInfo.num);
    }
    public int GetUseGoldNumData(int id)
    {
        if (useGoldNumDic.ContainsKey(id))
        {
            return useGoldNumDic[id];
        }
        return 0;
    }
    public int GetItemClickNumData(int id)
    {
        if (itemClickNumDic.ContainsKey(id))
        {
            return itemClickNumDic[id];
        }
        return 0;
    }
}
