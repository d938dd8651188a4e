/*
 * Groups the march screen's soldier records by soldier type into a list of MarchSoldierTypeInfo.
 * It is built either from a dictionary of records or from an already grouped list, where null
 * entries are logged and skipped. MarchWindow reads SoldierTypeInfos and creates one type view per
 * entry.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace SoltaTo.Map
{
    /// <summary>
    /// 行军界面士兵总信息, 把士兵信息分类存储
    /// </summary>
    public class MarchSoldierTotalInfo : IDisposable
    {
        //种类信息链表
        private List<MarchSoldierTypeInfo> soldierTypeInfos = new List<MarchSoldierTypeInfo>();

        public MarchSoldierTotalInfo() { }
        public MarchSoldierTotalInfo(Dictionary<int, MarchSoliderInfoVO> soldiersInfoDic)
        {
            // Enumerable.GroupBy keeps groups in the order their first record appears in the
            // dictionary's Values. Each group goes through the two-argument MarchSoldierTypeInfo
            // constructor, so its total and row count are computed there.
            IEnumerable<MarchSoldierTypeInfo> infos = from x in soldiersInfoDic.Values
                                                      group x by x.Type into g
                                                      select new MarchSoldierTypeInfo(g, g.Key);

            soldierTypeInfos.Clear();
            soldierTypeInfos.AddRange(infos);
        }

        public MarchSoldierTotalInfo(List<MarchSoldierTypeInfo> soldiers)
        {
            GenerateSoldierTypeInfos(soldiers);
        }

        /// <summary>
        /// Returns the live backing list, so changes made by callers, or by Dispose, show up here.
        /// </summary>
        public List<MarchSoldierTypeInfo> SoldierTypeInfos
        {
            get { return soldierTypeInfos; }
        }

        /// <summary>
        /// A null list leaves the collection empty. Non-null items are appended in order after any
        /// that are already present.
        /// </summary>
        private void GenerateSoldierTypeInfos(List<MarchSoldierTypeInfo> soldiers)
        {
            if (soldiers == null)
            {
                return;
            }

            foreach (MarchSoldierTypeInfo item in soldiers)
            {
                if (item == null)
                {
                    Debuger.LogError("士兵信息为空");
                    continue;
                }

                soldierTypeInfos.Add(item);
            }
        }

        ~MarchSoldierTotalInfo()
        {
            Dispose();
        }


        /// <summary>
        /// Empties the outer list only. The MarchSoldierTypeInfo entries it held are not disposed.
        /// </summary>
        public void Dispose()
        {
            soldierTypeInfos.Clear();
        }
    }
}
