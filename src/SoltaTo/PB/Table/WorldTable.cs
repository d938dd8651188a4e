/*
 * Loads the world rows from WorldPB.data into the base table through Init and adds no lookups of
 * its own.
 */
namespace SoltaTo.PB.Table
{
	public class WorldTable : TableBase<WorldPB, WorldData>, ITable
	{
		public override string TablePath
		{
			get
			{
				return GameDefine.AssetPath.TableData + "WorldPB.data";
			}

			set
			{
			}
		}

		public override void LoadTable(WorldData data)
		{
			Init(data.worldPB);
		}

	
	}
}
