/*
 * Loads DailyTaskRewardPB rows and selects rewards either by Level alone or by Level and Points
 * together. Each call scans all rows and logs through Error when nothing matches.
 */
namespace SoltaTo.PB.Table
{
    using System.Collections.Generic;
    using SoltaTo.Util;

    public class DailyTaskRewardTable : TableBase<DailyTaskRewardPB, DailyTaskRewardData>, ITable
    {
        public override string TablePath
        {
            get
            {
                return (GameDefine.AssetPath.TableData + "DailyTaskRewardPB.data");
            }
            set
            {
            }
        }

        public override void LoadTable(DailyTaskRewardData data)
        {
            base.Init(data.dailyTaskRewardPB);
        }

        public List<DailyTaskRewardPB> GetDataByLevelAndPoint(int level, int point)
        {
            // Both fields must match: level 3 with point 60 returns only rows that have Level 3
            // and Points 60, so rows at Level 3 with other Points are left out.
            List<DailyTaskRewardPB> all = base.DataList.FindAll<DailyTaskRewardPB>(data => (level == data.Level) && (point == data.Points));
            if (all.Count == 0)
            {
                base.Error(new object[] { "level,point", level, point });
            }
            return all;
        }

        public List<DailyTaskRewardPB> GetDataByLevel(int level)
        {
            List<DailyTaskRewardPB> all = base.DataList.FindAll<DailyTaskRewardPB>(data => level == data.Level);
            if (all.Count == 0)
            {
                base.Error(new object[] { "level", level });
            }
            return all;
        }
    }
}
