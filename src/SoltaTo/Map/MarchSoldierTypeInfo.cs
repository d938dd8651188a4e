/*
 * Holds the soldier records of one soldier type for the march screen, along with their summed
 * TotolNum. It also holds the row and column counts the type's section uses. The constructors that
 * take a key sum the totals and then derive the layout. The IGrouping constructor only copies the
 * non-null records. Equality and hashing depend only on the soldier type, so two instances of the
 * same type compare equal.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace SoltaTo.Map
{
    /// <summary>
    /// 行军界面种类士兵信息
    /// </summary>
    public  class MarchSoldierTypeInfo : IDisposable
    {
        //士兵信息链表
        private List<MarchSoliderInfoVO> soliderInfos = new List<MarchSoliderInfoVO>();

        //同种类士兵的列数有着特殊计数方法, 默认显示4列
        private int m_singleTypeColumnNum = 4;

        public MarchSoldierTypeInfo() { }

        /// <summary>
        /// The key is cast directly to SoldierType. The total has to be summed before
        /// GeneratorSingleTypeRowNum runs, because the layout depends on it.
        /// </summary>
        public MarchSoldierTypeInfo(List<MarchSoliderInfoVO> marchSoliders, int key)
        {
            this.MarchSoldierType = (SoldierType)key;

            soliderInfos.Clear();
            soliderInfos.AddRange(marchSoliders);
            // Enumerable.Sum over int values is checked, so a sum beyond the int range throws
            // OverflowException.
            SingleTypeTotalNum = soliderInfos.Sum(x => x.TotolNum);
            GeneratorSingleTypeRowNum();
        }

        public MarchSoldierTypeInfo(IEnumerable<MarchSoliderInfoVO> marchSoliders, int key)
        {
            this.MarchSoldierType = (SoldierType)key;

            soliderInfos.Clear();
            soliderInfos.AddRange(marchSoliders);
            SingleTypeTotalNum = soliderInfos.Sum(x => x.TotolNum);
            GeneratorSingleTypeRowNum();
        }

        /// <summary>
        /// Unlike the other overloads, this one computes neither a total nor a layout.
        /// SingleTypeTotalNum and SingleTypeRowNum stay 0, and the column count stays 4.
        /// </summary>
        public MarchSoldierTypeInfo(IGrouping<int, MarchSoliderInfoVO> g)
        {
            this.MarchSoldierType = (SoldierType)g.Key;

            foreach (MarchSoliderInfoVO item in g)
            {
                if (item == null)
                {
                    Debuger.LogError("士兵信息为null");
                    continue;
                }

                soliderInfos.Add(item);
            }
        }

        //士兵种类
        public SoldierType MarchSoldierType { get; set; }

        //每一种类士兵总数
        public int SingleTypeTotalNum { get; private set; }

        //单种类士兵行数
        public int SingleTypeRowNum { get; private set; }

        /// <summary>
        /// Returns 4 unless the type is Chariot and GeneratorSingleTypeRowNum has run.
        /// </summary>
        public int SingleTypeColumnNum
        {
            get
            {
                return m_singleTypeColumnNum;
            }
        }

        public List<MarchSoliderInfoVO> SoliderInfos
        {
            get { return soliderInfos; }
        }


        /// <summary>
        /// Chariots always use one row, and the total picks the column count: 1 below 2000, 2 from
        /// 2000 up to 9999, and 3 from 10000. For example, 12000 chariots give 1 row and 3 columns.
        /// Every other type keeps 4 columns and uses the same thresholds for rows, so 5000 infantry
        /// give 2 rows.
        /// </summary>
        private void GeneratorSingleTypeRowNum()
        {
            if (MarchSoldierType == SoldierType.Chariot)
            {
                this.SingleTypeRowNum = 1;

                if (SingleTypeTotalNum < 2000)
                {
                    m_singleTypeColumnNum = 1;
                }
                else if (SingleTypeTotalNum >= 2000 && SingleTypeTotalNum < 10000)
                {
                    m_singleTypeColumnNum = 2;
                }
                else if (SingleTypeTotalNum >= 10000)
                {
                    m_singleTypeColumnNum = 3;
                }

                return;
            }

            if (SingleTypeTotalNum < 2000)
            {
                this.SingleTypeRowNum = 1;
            }
            else if (SingleTypeTotalNum >= 2000 && SingleTypeTotalNum < 10000)
            {
                this.SingleTypeRowNum = 2;
            }
            else if (SingleTypeTotalNum >= 10000)
            {
                this.SingleTypeRowNum = 3;
            }

        }


        ~MarchSoldierTypeInfo()
        {
            Dispose();
        }

        /// <summary>
        /// Compares only MarchSoldierType. The record lists and totals are ignored, so a search for
        /// any instance of a given type matches that type.
        /// </summary>
        public override bool Equals(object obj)
        {
            MarchSoldierTypeInfo typeInfo = obj as MarchSoldierTypeInfo;
            if (typeInfo == null)
            {
                return false;
            }

            int self = (int)this.MarchSoldierType;
            int other = (int)typeInfo.MarchSoldierType;
            return self == other;
        }

        /// <summary>
        /// Depends on the type alone, so instances that Equals treats as equal get equal hash
        /// codes.
        /// </summary>
        public override int GetHashCode()
        {
            return (int)this.MarchSoldierType + 980000;
        }

        public void Dispose()
        {
            soliderInfos.Clear();
        }
    }
}
