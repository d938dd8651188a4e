/*
 * Binds BuildPositionGroupPB rows from BuildPositionGroupPB.data to the table base, which handles
 * all storage and lookup; the path setter discards any value assigned to it.
 */
namespace SoltaTo.PB.Table
{
    public class BuildPositionGroupTable : TableBase<BuildPositionGroupPB, BuildPositionGroupData>, ITable
    {
        public override string TablePath
        {
            get
            {
                return (GameDefine.AssetPath.TableData + "BuildPositionGroupPB.data");
            }
            set
            {
            }
        }

        public override void LoadTable(BuildPositionGroupData data)
        {
            base.Init(data.buildPositionGroupPB);
        }
    }
}
