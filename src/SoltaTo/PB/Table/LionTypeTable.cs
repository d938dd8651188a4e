/*
 * Binds LionTypePB rows from the pbs list of LionTypePB.data to the base, which provides all
 * storage and lookups.
 */
namespace SoltaTo.PB.Table
{
    public class LionTypeTable : TableBase<LionTypePB, LionTypeData>, ITable
    {
        public override string TablePath
        {
            get
            {
                return (GameDefine.AssetPath.TableData + "LionTypePB.data");
            }
            set
            {
            }
        }

        public override void LoadTable(LionTypeData data)
        {
            base.Init(data.pbs);
        }
    }
}
