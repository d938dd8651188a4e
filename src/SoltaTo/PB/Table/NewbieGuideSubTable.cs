/*
 * This internal table binds NewbieGuideSubPB rows from NewbieGuideSubPB.data to the base, is
 * visible only within its assembly, and adds no lookups.
 */
namespace SoltaTo.PB.Table
{
    internal class NewbieGuideSubTable : TableBase<NewbieGuideSubPB, NewbieGuideSubData>, ITable
    {
        public override string TablePath
        {
            get
            {
                return (GameDefine.AssetPath.TableData + "NewbieGuideSubPB.data");
            }
            set
            {
            }
        }

        public override void LoadTable(NewbieGuideSubData data)
        {
            base.Init(data.newbieGuideSubPB);
        }
    }
}
