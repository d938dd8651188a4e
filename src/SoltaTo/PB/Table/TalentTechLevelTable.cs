/*
 * Loads the talent tech level rows from TalentTechLevelPB.data into the base table through Init
 * and adds no lookups of its own.
 */
namespace SoltaTo.PB.Table
{
	public class TalentTechLevelTable : TableBase<TalentTechLevelPB, TalentTechLevelData>, ITable
	{
		public override string TablePath
		{
			get
			{
				return GameDefine.AssetPath.TableData + "TalentTechLevelPB.data";
			}

			set
			{
			}
		}

		public override void LoadTable(TalentTechLevelData data)
		{
			Init(data.talentTechLevelPB);
		}
	}
}
