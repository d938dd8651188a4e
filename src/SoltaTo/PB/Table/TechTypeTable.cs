/*
 * Holds the tech type rows from TechTypePB.data and finds one by TechID.
 */
namespace SoltaTo.PB.Table
{
	public class TechTypeTable : TableBase<TechTypePB, TechTypeData>, ITable
	{
		public override string TablePath
		{
			get
			{
				return GameDefine.AssetPath.TableData + "TechTypePB.data";
			}

			set
			{
			}
		}

		public override void LoadTable(TechTypeData data)
		{
			Init(data.techTypePB);
		}

		public TechTypePB GetDataByTechId(int techId)
		{
			TechTypePB techTable = DataList.Find(x => x.TechID == techId);
			if (techTable == null)
			{
				Error("techId", techId);
			}

			return techTable;
		}

		/// <summary>
		/// Gives TechID as the key name to the base class, which is the same field that
		/// GetDataByTechId searches.
		/// </summary>
		protected override string GetKeyName()
		{
			return "TechID";
		}
	}
}
