/*
 * Binds CityGainPB rows from CityGainPB.data to the table base with no lookups of its own;
 * assigning TablePath has no effect.
 */
namespace SoltaTo.PB.Table
{
    public class CityGainTable : TableBase<CityGainPB, CityGainData>, ITable
    {
        public override string TablePath
        {
            get
            {
                return (GameDefine.AssetPath.TableData + "CityGainPB.data");
            }
            set
            {
            }
        }

        public override void LoadTable(CityGainData data)
        {
            base.Init(data.cityGainPB);
        }
    }
}
