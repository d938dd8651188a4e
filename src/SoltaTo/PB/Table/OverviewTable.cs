/*
 * Loads OverviewPB rows and returns all the rows of a given Type, with a nested class of constants
 * that names type 1 as Home.
 */
namespace SoltaTo.PB.Table
{
    using System;
    using System.Collections.Generic;
    using SoltaTo.Util;

    public class OverviewTable : TableBase<OverviewPB, OverviewData>, ITable
    {
        /// <summary>
        /// Row types: Home rows are the window's queues; the queues' entries have types 2 to 7.
        /// </summary>
        public class OverviewStateType
        {
            public const int Home = 1;
        }

        public override string TablePath
        {
            get
            {
                return (GameDefine.AssetPath.TableData + "OverviewPB.data");
            }
            set
            {
            }
        }

        public override void LoadTable(OverviewData data)
        {
            base.Init(data.overviewPB);
        }

        public List<OverviewPB> GetOverviewDataByType(int type)
        {
            // For example, GetOverviewDataByType(OverviewStateType.Home) keeps the rows whose Type
            // is 1, and every call scans all rows again.
            List<OverviewPB> all = base.DataList.FindAll<OverviewPB>(data => type == data.Type);
            // An empty result is logged through Error but is still returned to the caller.
            if (all.Count == 0)
            {
                base.Error(new object[] { "Type", type });
            }
            return all;
        }
    }
}
