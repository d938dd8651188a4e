/*
 * Binds LionLvPB rows from the pbs list of LionLvPB.data to the base table without adding lookups.
 */
namespace SoltaTo.PB.Table
{
    public class LionLvTable : TableBase<LionLvPB, LionLvData>, ITable
    {
        public override string TablePath
        {
            get
            {
                return (GameDefine.AssetPath.TableData + "LionLvPB.data");
            }
            set
            {
            }
        }

        public override void LoadTable(LionLvData data)
        {
            base.Init(data.pbs);
        }
    }
}
