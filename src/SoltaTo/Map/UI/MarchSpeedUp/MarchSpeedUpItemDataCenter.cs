/*
 * Builds and keeps the list of march speed-up items shown in the speed-up panel. InitItemListData
 * picks an ArgsTable entry, "rally_marchspeedup" for a forward rally attack and "marchspeedup"
 * otherwise, and parses its value into an item type and subtype. It wraps each matching ItemTable
 * row that has a shop entry in a VO with its price and owned count, then sorts by ItemInfo.Sort.
 * When MapMarchMgr has no current march root, CurrentMarchQueueVO must be set before the call.
 * UpdateItemList later changes owned counts in place, and the indexer gives rows to the list view.
 */
using System;
using PureMVC.Patterns;
using UnityEngine;
using System.Collections.Generic;
using SoltaTo.PB.Proto;
using SoltaTo.PB.Table;
using SoltaTo.Entity;

namespace SoltaTo.Map.UI.MarchSpeedUp
{
    public class MarchSpeedUpItemDataCenter : Singleton<MarchSpeedUpItemDataCenter>
    {
        public MarchSpeedUpItemDataCenter() { }

        /// <summary>
        /// The list is not emptied by InitItemListData, so Clear must run before rebuilding;
        /// otherwise new VOs are appended after the old ones.
        /// </summary>
        private List<MarchSpeedUpItemVO> m_MarchSpeedupList = new List<MarchSpeedUpItemVO>();
       
        public List<MarchSpeedUpItemVO> MarchSpeedupList
        {
            get { return m_MarchSpeedupList; }
        }

        //记录当前最高优先级的基础配置队列数据
        public MapMarchQueueVO CurrentMarchQueueVO { get; set; }
        public List<MarchSpeedUpItemVO> InitItemListData()
        {
            //默认为行军加速
            string arg = "marchspeedup";

            // A live march root decides the rally case from its own action type and IsBack flag.
            // CurrentMarchQueueVO is consulted only when there is no root.
            MarchRootEntity march = Singleton<MapMarchMgr>.Instance.CurrentMarchRoot;
            if (march)
            {
                //如果处于集结时期，且行军类型是进攻，且不为撤退则为集结加速道具
                if (march.EntityVO.ActionType == MarchActionType.LaunchRallyAttack && march.EntityVO.IsBack == false)
                {
                    arg = "rally_marchspeedup";
                }
            }
            else //否则为准备行军数据中或者为进入队列已经删除
            {
                //判断是否为集结，如果本质上为集结，并且当前行军数据为正向
                if (CurrentMarchQueueVO.ActionType == MarchActionType.LaunchRallyAttack &&
                    CurrentMarchQueueVO.StepType == MarchStepType.Forward)
                {
                    arg = "rally_marchspeedup";
                }
                else
                {
                    arg = "marchspeedup";
                }
              
            }

            //行军队列配置信息
            var marchingSpeedupData = TableDataMgr.GetTable<ArgsTable>().GetDataByName(arg);
            // An unknown argument name returns null instead of the list, so callers must allow for
            // both.
            if (marchingSpeedupData == null)
            {
                Debuger.Log(string.Format("名称为{0}的参数在参数配置表中不存在", arg));
                return null;
            }

            var str = marchingSpeedupData.Value;

            // The two parsed fields are used as the item main type and subtype for the ItemTable
            // lookup.
            var fields = StrUtil.ParseTwoFieldArg(str);

            //主类型对应的行军加速道具列表
            var itemlist = TableDataMgr.GetTable<ItemTable>().GetDataByTypeAndSub(fields.f1, fields.f2);
            for (int i = 0; i < itemlist.Count; i++)
            {
                //专属加速道具VO
                MarchSpeedUpItemVO vo = new MarchSpeedUpItemVO();
                //根据主类型和子类型取出行军加速道具PB
                //每一组主类型||子类型道具表包含有多个行军加速道具PB
                InitItemVO(itemlist[i], ref vo);
                //如果该加速道具VO不为null则添加到专属行军加速队列数据中心
                if (vo != null)
                {
                    AddItemList(vo);
                }
            }
            // Sorted after all VOs are added, in ascending ItemInfo.Sort order. List.Sort does not
            // keep the order of equal keys.
            SortList();
            return m_MarchSpeedupList;
        }

        /// <summary>
        /// 初始化道具Vo
        /// </summary>
        private void InitItemVO(ItemPB item, ref MarchSpeedUpItemVO vo)
        {
            // vo is passed by ref so that this method can set it to null. Items with ShopID 0 or a
            // missing shop row are dropped that way.
            vo.ItemInfo = item;
            if (item.ShopID == 0)
            {
                vo = null;
                return;
            }
            ShopPB shop = TableDataMgr.GetTable<ShopTable>().GetData(item.ShopID);
            if (shop == null)
            {
                Debuger.LogError("ShopPB ShopID=" + item.ShopID + "不存在");
                vo = null;
                return;
            }
            // The displayed gold price is the shop row's NeedItem.Count.
            vo.Gold = shop.NeedItem.Count;
            ItemsField itemField = Singleton<ServerDataMgr>.Instance.GetItemInfo(item.ID);
            // An owned count above zero means the item can be used directly. A missing record or a
            // count of zero shows the buy button with ItemNum 0.
            if (itemField != null && itemField.count > 0)
            {
                vo.ItemNum = itemField.count;
                vo.IsNeedBuy = false;
            }
            if (itemField == null || itemField.count <= 0)
            {
                vo.ItemNum = 0;
                vo.IsNeedBuy = true;
            }
        }

        private void AddItemList(MarchSpeedUpItemVO vo)
        {
            // Contains compares references because the VO class defines no equality, so freshly
            // created VOs are always added.
            if (!m_MarchSpeedupList.Contains(vo))
            {
                m_MarchSpeedupList.Add(vo);
            }
        }

        /// <summary>
        /// Returns true only when an item with this ID is in the list and count is not negative. A
        /// count of 0 switches the row to the buy state.
        /// </summary>
        public bool UpdateItemList(int id, int count)
        {
            var index = m_MarchSpeedupList.FindIndex(vo => vo.ItemInfo.ID == id);
            if (index != -1)
            {
                if (count < 0)
                {
                    Debuger.LogError("道具数量居然能为负数，肯定有问题。赶快查错误");
                    return false;
                }
                m_MarchSpeedupList[index].ItemNum = count;
                m_MarchSpeedupList[index].IsNeedBuy = count == 0;
                return true;
            }
            return false;
        }
        public MarchSpeedUpItemVO this[int index]
        {
            // Zero-based. An index outside 0..Count-1 logs an error and returns null instead of
            // throwing.
            get { if (index < m_MarchSpeedupList.Count && index >= 0) { return m_MarchSpeedupList[index]; } Debuger.LogError("加速道具索引越界");  return null; }
        }
        private void SortList()
        {
            m_MarchSpeedupList.Sort((vo1, vo2) => vo1.ItemInfo.Sort.CompareTo(vo2.ItemInfo.Sort));
        }
        /// <summary>
        /// Empties the list so the next InitItemListData builds it from scratch.
        /// </summary>
        public void Clear()
        {
            m_MarchSpeedupList.Clear();
        }
    }
}
