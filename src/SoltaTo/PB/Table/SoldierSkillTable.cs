/*
 * Loads the soldier skill rows from SoldierSkillPB.data into the base table through Init and adds
 * no lookups of its own.
 */
namespace SoltaTo.PB.Table
{
	public class SoldierSkillTable : TableBase<SoldierSkillPB, SoldierSkillData>, ITable
	{
		public override string TablePath
		{
			get
			{
				return GameDefine.AssetPath.TableData + "SoldierSkillPB.data";
			}

			set
			{
			}
		}

		public override void LoadTable(SoldierSkillData data)
		{
			Init(data.soldierSkillPB);
		}
	}
}
