/*
 * Holds recharge state in three maps keyed by id: gift entries that pair the server GiftItem with
 * its RechargeGiftTable row, saved remaining purchase counts, and per-gold-item pay_times. The
 * Reset methods clear a map and refill it from a server list, while UpdateItems merges into the
 * existing gift map. GetCurBuyNum prefers a saved count and otherwise falls back to the table's
 * Num. Lookups of unknown ids log an error and return -1 or null.
 */
using System.Collections.Generic;
using UnityEngine;
using SoltaTo.PB.Proto;
using SoltaTo.PB.Table;

class RechargeGiftDataCenter :Singleton<RechargeGiftDataCenter>
{
    Dictionary<int, RechargeGiftItemData> dicGiftItemData = new Dictionary<int, RechargeGiftItemData>();
    /// <summary>
    /// These counts are written by the detail window after each purchase; an id with no entry falls
    /// back to the table value in GetCurBuyNum.
    /// </summary>
    Dictionary<int, int> dicCurBuyNum = new Dictionary<int, int>();
    /// <summary>
    /// Maps a gold item id to its pay_times; GoldItem reads this to decide whether to show the
    /// bonus labels.
    /// </summary>
    Dictionary<int, int> dicGoldItemData = new Dictionary<int, int>();
    public void ResetData(List<GiftItem> giftItemList)
    {
        dicGiftItemData.Clear();
        UpdateItems(giftItemList);
    }

    public void ResetGoldItemData(List<GoldItems> goldItemList)
    {
        dicGoldItemData.Clear();
        UpdateGoldItems(goldItemList);
    }

    public bool IsGiftIdExistInDic(int id)
    {
        if(dicGiftItemData.ContainsKey(id))
        {
            return true;
        }
        return false;
    }

    void UpdateGoldItems(List<GoldItems> goldItemList)
    {
        // A null entry stops the loop, so items after it are not added. A repeated id within one
        // list makes Dictionary.Add throw.
        for (int i = 0; i < goldItemList.Count; i++)
        {
            if (goldItemList[i] == null)
            {
                Debuger.LogError("RechargeGiftDataCenter UpdateItems() giftItem is null! " + i);
                return;
            }
            dicGoldItemData.Add(goldItemList[i].id, goldItemList[i].pay_times);
        }
    }

    public int GetGoldItemDataByID(int id)
    {
        if (!dicGoldItemData.ContainsKey(id))
        {
            Debuger.LogError("RechargeGiftDataCenter GetGiftItemDataByID() No Find Data By id " + id);
            return -1;
        }
        return dicGoldItemData[id];
    }

    public int GetDataCount()
    {
        return dicGiftItemData.Count;
    }

    public void UpdateCurBuyNum(int id, int num)
    {
        if (num == 0)
        {
            dicCurBuyNum.Remove(id);
        }
        if (dicCurBuyNum.ContainsKey(id))
        {
            dicCurBuyNum[id] = num;
        }
        else
        {
            dicCurBuyNum.Add(id, num);
        }
    }

    /// <summary>
    /// Returns 0 when the table has no row for the id, the saved count when one exists, and the
    /// table's Num otherwise. For example, Num 3 with nothing saved gives 3, and after one purchase
    /// the window saves 2.
    /// </summary>
    public int GetCurBuyNum(int id)
    {
        SoltaTo.PB.Table.RechargeGiftPB pb = TableDataMgr.GetTable<RechargeGiftTable>().GetData(id);
        if (pb == null)
        {
            return 0;
        }

        if (dicCurBuyNum.ContainsKey(id))
        {
            return dicCurBuyNum[id];
        }
        return pb.Num;        
    }

    public void RemoveData(int id)
    {
        if (dicGiftItemData.ContainsKey(id))
        {
            dicGiftItemData.Remove(id);
        }
    }

    public RechargeGiftItemData GetGiftItemDataByID(int id)
    {
        if (!dicGiftItemData.ContainsKey(id))
        {
            Debuger.LogError("RechargeGiftDataCenter GetGiftItemDataByID() No Find Data By id " + id);
            return null;
        }
        return dicGiftItemData[id];
    }

    public int GetRandomGiftID()
    {
        // The keys are copied into a list so a random index can be used. Int Range excludes its
        // upper bound, so the index stays within 0 to Count-1. An empty map returns -1.
        List<int> key = new List<int>(dicGiftItemData.Keys);
        if (key.Count == 0)
            return -1;
        
        return key[UnityEngine.Random.Range(0, key.Count)];
    }

    public RechargeGiftItemData GetItemDataByIndex(int index)
    {
        // The index follows the dictionary's key enumeration order, which Dictionary does not
        // promise to match insertion order.
        List<int> key = new List<int>(dicGiftItemData.Keys);
        if (index >= key.Count)
        {
            Debuger.LogError("RechargeGiftDataCenter GetItemDataByIndex() index more than border");
            return null;
        }

        return dicGiftItemData[key[index]];
    }


    public void UpdateItems(List<GiftItem> giftItemList)
    {
        for (int i = 0; i < giftItemList.Count; i++)
        {
            if (giftItemList[i] == null)
            {
                Debuger.LogError("RechargeGiftDataCenter UpdateItems() giftItem is null! " + i);
                return;
            }
            UpdateGiftItem(giftItemList[i]);
        }
    }

    void UpdateGiftItem(GiftItem giftItem)
    {
        // Ids without a table row are logged and skipped.
        SoltaTo.PB.Table.RechargeGiftPB rechargeGiftPB = TableDataMgr.GetTable<RechargeGiftTable>().GetData(giftItem.id);

        if (rechargeGiftPB == null)
        {
            Debuger.LogError("RechargeGiftDataCenter UpdateGiftItem() No Find rechargeGiftPB, id " + giftItem.id);
            return;
        }

        if (dicGiftItemData.ContainsKey(giftItem.id))
        {
            // For an existing entry only giftItem is replaced, so the table row stored on first
            // insert is kept.
            RechargeGiftItemData data = dicGiftItemData[giftItem.id];
            data.giftItem = giftItem;
        }
        else
        {
            RechargeGiftItemData data = new RechargeGiftItemData();
            data.giftItem = giftItem;
            data.rechargeGiftPB = rechargeGiftPB;
            dicGiftItemData.Add(giftItem.id, data);
        }
    }
}
