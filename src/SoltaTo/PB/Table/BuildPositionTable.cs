/*
 * Binds BuildPositionPB rows read from BuildPositionPB.data to the table base without adding
 * lookups; TablePath cannot be changed by assignment.
 */
namespace SoltaTo.PB.Table
{
    public class BuildPositionTable : TableBase<BuildPositionPB, BuildPositionData>, ITable
    {
        public override string TablePath
        {
            get
            {
                return (GameDefine.AssetPath.TableData + "BuildPositionPB.data");
            }
            set
            {
            }
        }

        public override void LoadTable(BuildPositionData data)
        {
            base.Init(data.buildPositionPB);
        }
    }
}
