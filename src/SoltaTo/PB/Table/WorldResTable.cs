/*
 * Loads the world resource rows from WorldResPB.data into the base table through Init and adds no
 * lookups of its own.
 */
namespace SoltaTo.PB.Table
{
	public class WorldResTable : TableBase<WorldResPB, WorldResData>, ITable
	{
		public override string TablePath
		{
			get
			{
				return GameDefine.AssetPath.TableData + "WorldResPB.data";
			}

			set
			{
			}
		}

		public override void LoadTable(WorldResData data)
		{	
			Init(data.worldResPB);
		}
		
	}
}
