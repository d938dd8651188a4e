/*
 * Binds MapAreaPB rows from MapAreaPB.data to the table base with no lookups of its own; TablePath
 * ignores assignment.
 */
namespace SoltaTo.PB.Table
{
    public class MapAreaTable : TableBase<MapAreaPB, MapAreaData>, ITable
    {
        public override string TablePath
        {
            get
            {
                return (GameDefine.AssetPath.TableData + "MapAreaPB.data");
            }
            set
            {
            }
        }

        public override void LoadTable(MapAreaData data)
        {
            base.Init(data.mapAreaPB);
        }
    }
}
