/*
 * Holds the tech level rows from TechLevelPB.data and finds one by its ID.
 */
namespace SoltaTo.PB.Table
{
	public class TechLevelTable : TableBase<TechLevelPB, TechLevelData>, ITable
	{
		public override string TablePath
		{
			get
			{
				return GameDefine.AssetPath.TableData + "TechLevelPB.data";
			}

			set
			{
			}
		}

		public override void LoadTable(TechLevelData data)
		{
			Init(data.techLevelPB);
		}
		public TechLevelPB GetDataByLevelId(int levelId)
		{
			// Scans linearly for the first row whose ID equals levelId, without going through the
			// base GetData. If none is found, it returns null after Error.
			TechLevelPB techTable = DataList.Find(x => x.ID == levelId);
			if (techTable == null)
			{
				Error("levelId", levelId);
			}

			return techTable;
		}
	}
}
