/*
 * Binds LionSkillTypePB rows, taken from the pbs list of the loaded data, to the table base
 * without adding lookups.
 */
namespace SoltaTo.PB.Table
{
    public class LionSkillTypeTable : TableBase<LionSkillTypePB, LionSkillTypeData>, ITable
    {
        public override string TablePath
        {
            get
            {
                return (GameDefine.AssetPath.TableData + "LionSkillTypePB.data");
            }
            set
            {
            }
        }

        public override void LoadTable(LionSkillTypeData data)
        {
            base.Init(data.pbs);
        }
    }
}
