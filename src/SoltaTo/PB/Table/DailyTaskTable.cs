/*
 * Binds DailyTaskPB rows from DailyTaskPB.data to the table base; storage and the ID lookup come
 * from the base class.
 */
namespace SoltaTo.PB.Table
{
    public class DailyTaskTable : TableBase<DailyTaskPB, DailyTaskData>, ITable
    {
        public override string TablePath
        {
            get
            {
                return (GameDefine.AssetPath.TableData + "DailyTaskPB.data");
            }
            set
            {
            }
        }

        public override void LoadTable(DailyTaskData data)
        {
            base.Init(data.dailyTaskPB);
        }
    }
}
