/*
 * Loads HeroExpPB rows from HeroExpPB.data and exposes the base lookup by ID as GetDataById,
 * adding no logic of its own.
 */
namespace SoltaTo.PB.Table
{
    public class HeroExpTable : TableBase<HeroExpPB, HeroExpData>, ITable
    {
        public override string TablePath
        {
            get
            {
                return (GameDefine.AssetPath.TableData + "HeroExpPB.data");
            }
            set
            {
            }
        }

        public override void LoadTable(HeroExpData tableData)
        {
            base.Init(tableData.heroExpPB);
        }

        public HeroExpPB GetDataById(int id)
        {
            return base.GetData(id);
        }
    }
}
