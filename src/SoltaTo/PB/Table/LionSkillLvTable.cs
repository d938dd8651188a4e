/*
 * Loads LionSkillLvPB rows and looks them up by a combined ID.
 */
namespace SoltaTo.PB.Table
{
    public class LionSkillLvTable : TableBase<LionSkillLvPB, LionSkillLvData>, ITable
    {
        public override string TablePath
        {
            get
            {
                return (GameDefine.AssetPath.TableData + "LionSkillLvPB.data");
            }
            set
            {
            }
        }

        public override void LoadTable(LionSkillLvData data)
        {
            base.Init(data.pbs);
        }

        public LionSkillLvPB GetDataByIdAndLevel(int id, int level)
        {
            // Level is padded to two digits, so id 12 with level 3 gives 1203. Level 100 gives
            // 12100, and a result outside the int range makes int.Parse throw.
            string str = string.Format("{0}{1}", id, level.ToString("00"));
            return base.GetData(int.Parse(str));
        }
    }
}
