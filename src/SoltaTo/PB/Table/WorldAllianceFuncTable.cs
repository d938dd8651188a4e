/*
 * Loads the world alliance function rows from WorldAllianceFuncData.data into the base table
 * through Init and adds no lookups of its own.
 */
namespace SoltaTo.PB.Table
{
	public class WorldAllianceFuncTable : TableBase<WorldAllianceFuncPB, WorldAllianceFuncData>, ITable
	{
		public override string TablePath
		{
			get
			{
				return GameDefine.AssetPath.TableData + "WorldAllianceFuncData.data";
			}

			set
			{
			}
		}

		public override void LoadTable(WorldAllianceFuncData data)
		{
			Init(data.worldAllianceFuncPB);
		}

	}
}
