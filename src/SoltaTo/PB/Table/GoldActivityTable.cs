/*
 * Loads GoldActivityPB rows from GoldActivityPB.data, exposes the base lookup by ID, and lists
 * rows by Type through GetDataByState.
 */
namespace SoltaTo.PB.Table
{
    using System;
    using System.Collections.Generic;
    using SoltaTo.Util;

    public class GoldActivityTable : TableBase<GoldActivityPB, GoldActivityData>, ITable
    {
        public override string TablePath
        {
            get
            {
                return (GameDefine.AssetPath.TableData + "GoldActivityPB.data");
            }
            set
            {
            }
        }

        public override void LoadTable(GoldActivityData tableData)
        {
            base.Init(tableData.goldActivityPB);
        }

        public override void Destroy()
        {
            base.Destroy();
        }

        public GoldActivityPB GetDataById(int id)
        {
            // Passes straight to base.GetData, with no logging in this class.
            return base.GetData(id);
        }

        public List<GoldActivityPB> GetDataByState(int type)
        {
            // Each call scans all rows for a matching Type, and nothing is cached.
            List<GoldActivityPB> all = base.DataList.FindAll<GoldActivityPB>(data => type == data.Type);
            // Error is called only for a null result, and the result is returned in every case.
            if (all == null)
            {
                base.Error(new object[] { "type:", type });
            }
            return all;
        }
    }
}
