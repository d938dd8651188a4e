/*
 * Loads the world building rows from WorldBuildPB.data into the base table through Init, reading
 * them from the data's worldbuilds list.
 */
namespace SoltaTo.PB.Table
{
	public class WorldBuildTable : TableBase<WorldBuildPB, WorldBuildData>, ITable
	{
		public override string TablePath
		{
			get
			{
				return GameDefine.AssetPath.TableData + "WorldBuildPB.data";
			}

			set
			{
			}
		}

		public override void LoadTable(WorldBuildData data)
		{	
			Init(data.worldbuilds);
		}

	}
}
