/*
 * Loads the talent group type rows from TalentGroupTypePB.data into the base table through Init
 * and adds no lookups of its own.
 */
namespace SoltaTo.PB.Table
{
	public class TalentGroupTypeTable : TableBase<TalentGroupTypePB, TalentGroupTypeData>, ITable
	{
		public override string TablePath
		{
			get
			{
				return GameDefine.AssetPath.TableData + "TalentGroupTypePB.data";
			}

			set
			{
			}
		}

		public override void LoadTable(TalentGroupTypeData data)
		{
			Init(data.talentGroupTypePB);
		}
	}
}
