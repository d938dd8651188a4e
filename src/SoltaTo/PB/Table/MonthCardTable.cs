/*
 * Loads MonthCardPB rows and forwards GetDataById to the base lookup by ID; Destroy only calls the
 * base cleanup, since this class holds no extra state.
 */
namespace SoltaTo.PB.Table
{
    public class MonthCardTable : TableBase<MonthCardPB, MonthCardData>, ITable
    {
        public override string TablePath
        {
            get
            {
                return (GameDefine.AssetPath.TableData + "MonthCardPB.data");
            }
            set
            {
            }
        }

        public override void LoadTable(MonthCardData data)
        {
            base.Init(data.monthCardPB);
        }

        public override void Destroy()
        {
            base.Destroy();
        }

        public MonthCardPB GetDataById(int id)
        {
            return base.GetData(id);
        }
    }
}
