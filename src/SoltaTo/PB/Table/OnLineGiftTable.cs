/*
 * Loads OnLineGiftPB rows, forwards GetDataById to the base lookup by ID, and scans the rows for a
 * given Level; Destroy only calls the base.
 */
namespace SoltaTo.PB.Table
{
    using System.Collections.Generic;
    using SoltaTo.Util;

    public class OnLineGiftTable : TableBase<OnLineGiftPB, OnLineGiftData>, ITable
    {
        public override string TablePath
        {
            get
            {
                return (GameDefine.AssetPath.TableData + "OnLineGiftPB.data");
            }
            set
            {
            }
        }

        public override void LoadTable(OnLineGiftData data)
        {
            base.Init(data.onLineGiftPB);
        }

        public override void Destroy()
        {
            base.Destroy();
        }

        public OnLineGiftPB GetDataById(int id)
        {
            // No logging happens here; handling of a miss is left to base.GetData.
            return base.GetData(id);
        }

        /// <summary>
        /// Filters on the Level field. FindAll returns a list, possibly empty.
        /// </summary>
        public List<OnLineGiftPB> GetDataByLevel(int level)
        {
            List<OnLineGiftPB> all = base.DataList.FindAll<OnLineGiftPB>(data => level == data.Level);
            // Only a null result reaches the Error call, which labels the value "state"; the
            // result is returned either way.
            if (all == null)
            {
                base.Error(new object[] { "state", level });
            }
            return all;
        }
    }
}
