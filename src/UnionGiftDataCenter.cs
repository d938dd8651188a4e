/*
 * Singleton holding guild gift state shared by the gift windows and rows. Server gift items are
 * joined with their UnionGiftTable rows into UnionGiftItemData and kept in a dictionary keyed by
 * unique_id, which rows read by index and which shrinks when a row's timer ends. It also keeps the
 * personal gift ID list and per-gift anonymity flags, which PersonalGiftItem writes before asking
 * to open a gift. unionGiftNum is a combined count of claimable guild gifts plus personalGiftNum,
 * and it is rebuilt whenever SetUnionGiftNum or SetPersonalGiftNum is called.
 */
using System.Collections.Generic;
using UnityEngine;
using SoltaTo.PB.Proto;
using SoltaTo.PB.Table;

class UnionGiftDataCenter : Singleton<UnionGiftDataCenter>
{
    int unionGiftNum;

    int personalGiftNum;

    /// <summary>
    /// 公会礼包字典
    /// </summary>
    Dictionary<int, UnionGiftItemData> dicGiftItemData = new Dictionary<int, UnionGiftItemData>();

    /// <summary>
    /// 个人礼包列表
    /// </summary>
    List<int> personalGiftList = new List<int>();

    /// <summary>
    /// 公会礼包列表
    /// </summary>
    List<UnionGiftItem> unionGiftList = new List<UnionGiftItem>();

    /// <summary>
    /// 匿名状态，false非匿名，true匿名
    /// </summary>
    Dictionary<int, bool> dicAnonymityState = new Dictionary<int, bool>();

    public UnionGiftDataCenter()
    {
    }

    /// <summary>
    /// 重置个人礼包列表
    /// </summary>
    public void ResetPersonalGift(List<int> personalList)
    {
        // Clear empties the previously stored list object, which may be a list an earlier caller
        // passed in; the field then shares the new caller's list.
        personalGiftList.Clear();
        personalGiftList = personalList;
    }
    /// <summary>
    /// 设置匿名发放奖励的状态
    /// </summary>
    /// <param name="id">个人礼包礼包ID</param>
    public void SetAnonymityState(int id, bool isAnonymity)
    {
        dicAnonymityState[id] = isAnonymity;
    }

    /// <summary>
    /// 获取匿名发放奖励的状态
    /// </summary>
    /// <param name="id">个人礼包礼包ID</param>
    public bool GetAnonymityState(int id)
    {
        // Throws KeyNotFoundException for an ID never passed to SetAnonymityState.
        return dicAnonymityState[id];
    }

    /// <summary>
    /// 获取个人礼包Data
    /// </summary>
    public List<int> GetPersonalGiftData()
    {
        return personalGiftList;
    }

    /// <summary>
    /// 更新公会礼包数据个数
    /// </summary>
    public void UpdateUnionGiftNum(int num)
    {
        unionGiftNum = num;
    }

    /// <summary>
    /// 获得公会礼包数据个数
    /// </summary>
    public int GetUnionGiftNum()
    {
        return unionGiftNum;
    }

    /// <summary>
    /// 获得个人礼包数量
    /// </summary>
    public int GetPersonalGiftNum()
    {
        return personalGiftNum;
    }
    /// <summary>
    /// 设置公会礼包领取状态
    /// </summary>
    public void SetUnionGiftNum(List<UnionGiftItem> unionGiftItemList)
    {
        // The list is kept for later SetPersonalGiftNum calls. Example: three items, one
        // unreceived and below its table Num, with personalGiftNum 2, gives unionGiftNum 3.
        unionGiftNum = 0;
        unionGiftList = unionGiftItemList;
        for (int i = 0; i < unionGiftItemList.Count; i++)
        {
            // A gift ID missing from the table is not counted here.
            UnionGiftPB unionGiftPB = TableDataMgr.GetTable<UnionGiftTable>().GetData(unionGiftItemList[i].gift_id);
            if (unionGiftPB != null && unionGiftItemList[i].received_state == false && unionGiftItemList[i].received_player_num < unionGiftPB.Num)
            {
                unionGiftNum++;
            }
        }
        unionGiftNum = unionGiftNum + personalGiftNum;

    }
    /// <summary>
    /// 设置个人礼包领取状态
    /// </summary>
    public void SetPersonalGiftNum(int num)
    {
        // Recomputes from the stored unionGiftList, but counts every unreceived item with no table
        // lookup or Num check. Example: num 1 with two unreceived items gives 3.
        unionGiftNum = 0;
        personalGiftNum = num;
        unionGiftNum = unionGiftNum + num;

        for (int i = 0; i < unionGiftList.Count; i++)
        {
            if (unionGiftList[i].received_state == false)
            {
                unionGiftNum++;
            }
        }
    }

    /// <summary>
    /// 重置数据
    /// </summary>
    public void ResetData(List<UnionGiftItem> unionGiftItemList)
    {
        // Clearing first matters because UpdateGiftItem uses Add, which throws ArgumentException
        // on a unique_id already present.
        dicGiftItemData.Clear();
        UpdateItems(unionGiftItemList);
    }

    /// <summary>
    /// 删除指定的一项—时间到
    /// </summary>
    public void DeleteUnionGiftDicData(int id)
    {
        dicGiftItemData.Remove(id);
    }

    /// <summary>
    /// 获取礼包数量
    /// </summary>
    public int GetDataCount()
    {
        return dicGiftItemData.Count;
    }

    /// <summary>
    /// 根据index获取Item Data
    /// </summary>
    public UnionGiftItemData GetItemDataByIndex(int index)
    {
        // The key list is rebuilt on each call, and its order follows the dictionary's key
        // enumeration, so an index maps to whatever key sits at that position.
        List<int> list = new List<int>(dicGiftItemData.Keys);
        if (index >= list.Count)
        {
            Debuger.LogError("UnionGiftDataCenter GetItemDataByIndex() index more than border");
            return null;
        }
        return dicGiftItemData[list[index]];
    }

    /// <summary>
    /// 更新Items
    /// </summary>
    public void UpdateItems(List<UnionGiftItem> unionGiftItemList)
    {
        for (int i = 0; i < unionGiftItemList.Count; i++)
        {
            if (unionGiftItemList[i] == null)
            {
                Debuger.LogError("UnionGiftDataCenter UpdateItems() giftItem is null! " + i);
                // A null entry stops the loop; entries before it stay added and later ones are
                // skipped.
                return;
            }
            UpdateGiftItem(unionGiftItemList[i]);
        }
    }

    /// <summary>
    /// 更新一个Item
    /// </summary>
    private void UpdateGiftItem(UnionGiftItem unionGiftItem)
    {
        UnionGiftPB unionGiftPB = TableDataMgr.GetTable<UnionGiftTable>().GetData(unionGiftItem.gift_id);
        if (unionGiftPB == null)
        {
            Debuger.LogError("UnionGiftDataCenter UpdateGiftItem() No Find unionGiftPB, id " + unionGiftItem.gift_id);
            // Items whose gift_id has no table row are logged and left out of the dictionary.
            return;
        }
        UnionGiftItemData _unionGiftItemData = new UnionGiftItemData();
        _unionGiftItemData.unionGiftItem = unionGiftItem;
        _unionGiftItemData.unionGiftPB = unionGiftPB;

        // Add throws on a duplicate unique_id, which is why ResetData clears the dictionary before
        // refilling.
        dicGiftItemData.Add(unionGiftItem.unique_id, _unionGiftItemData);//以key为unique_ID，存储公会礼包数据
    }
}
