/*
 * Holds the union tech type rows from UnionTechTypePB.data and finds one by TechID.
 */
namespace SoltaTo.PB.Table
{
	public class UnionTechTypeTable : TableBase<UnionTechTypePB, UnionTechTypeData>, ITable
	{
		public override string TablePath
		{
			get
			{
				return GameDefine.AssetPath.TableData + "UnionTechTypePB.data";
			}

			set
			{
			}
		}

		public override void LoadTable(UnionTechTypeData data)
		{
			Init(data.unionTechTypePB);
		}

		public UnionTechTypePB GetDataByTechId(int techId)
		{
			// Returns the first row whose TechID matches, or null after Error.
			UnionTechTypePB techTable = DataList.Find(x => x.TechID == techId);
			if (techTable == null)
			{
				Error("techId", techId);
			}

			return techTable;
		}

		/// <summary>
		/// Gives TechID as the key name to the base class, the same field that GetDataByTechId
		/// searches.
		/// </summary>
		protected override string GetKeyName()
		{
			return "TechID";
		}
	}
}
