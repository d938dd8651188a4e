/*
 * Loads the world function rows from WorldFuncPB.data into the base table through Init and adds no
 * lookups of its own.
 */
namespace SoltaTo.PB.Table
{
	public class WorldFuncTable : TableBase<WorldFuncPB, WorldFuncData>, ITable
	{
		public override string TablePath
		{
			get
			{
				return GameDefine.AssetPath.TableData + "WorldFuncPB.data";
			}

			set
			{
			}
		}

		public override void LoadTable(WorldFuncData data)
		{	
			Init(data.worldFuncPB);
		}

	}
}
