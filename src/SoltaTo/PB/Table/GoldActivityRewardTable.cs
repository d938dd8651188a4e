/*
 * Loads GoldActivityRewardPB rows, offers the base lookup by ID, and filters rows by their Type
 * field under the name GetDataByState.
 */
namespace SoltaTo.PB.Table
{
    using System;
    using System.Collections.Generic;
    using SoltaTo.Util;

    public class GoldActivityRewardTable : TableBase<GoldActivityRewardPB, GoldActivityRewardData>, ITable
    {
        public override string TablePath
        {
            get
            {
                return (GameDefine.AssetPath.TableData + "GoldActivityRewardPB.data");
            }
            set
            {
            }
        }

        public override void LoadTable(GoldActivityRewardData tableData)
        {
            base.Init(tableData.goldActivityRewardPB);
        }

        public override void Destroy()
        {
            base.Destroy();
        }

        public GoldActivityRewardPB GetDataById(int id)
        {
            // Delegates to base.GetData with no extra checks.
            return base.GetData(id);
        }

        public List<GoldActivityRewardPB> GetDataByState(int type)
        {
            // The argument is matched against Type, so GetDataByState(2) returns the rows whose
            // Type is 2.
            List<GoldActivityRewardPB> all = base.DataList.FindAll<GoldActivityRewardPB>(data => type == data.Type);
            // Only a null result reaches the error call, and the list is returned either way.
            if (all == null)
            {
                base.Error(new object[] { "type:", type });
            }
            return all;
        }
    }
}
