/*
 * Holds the union tech level rows from UnionTechLevelPB.data and finds one by its ID.
 */
namespace SoltaTo.PB.Table
{
	public class UnionTechLevelTable : TableBase<UnionTechLevelPB, UnionTechLevelData>, ITable
	{
		public override string TablePath
		{
			get
			{
				return GameDefine.AssetPath.TableData + "UnionTechLevelPB.data";
			}
			set
			{
			}
		}

		public override void LoadTable(UnionTechLevelData data)
		{
			Init(data.unionTechLevelPB);
		}

		public UnionTechLevelPB GetDataByLevelId(int levelId)
		{
			// Does a linear scan for the first row whose ID equals levelId. If none is found, it
			// returns null after Error.
			UnionTechLevelPB data = DataList.Find(x => x.ID == levelId);
			if (data == null)
			{
				Error("levelId", levelId);
			}

			return data;
		}
	}
}
