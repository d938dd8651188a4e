/*
 * Loads the world queue function rows from WorldQueueFuncPB.data into the base table through Init
 * and adds no lookups of its own.
 */
namespace SoltaTo.PB.Table
{
	public class WorldQueueFuncTable : TableBase<WorldQueueFuncPB, WorldQueueFuncData>, ITable
	{
		public override string TablePath
		{
			get
			{
				return GameDefine.AssetPath.TableData + "WorldQueueFuncPB.data";
			}

			set
			{
			}
		}

		public override void LoadTable(WorldQueueFuncData data)
		{	
			Init(data.worldQueueFuncPB);
		}

	}
}
