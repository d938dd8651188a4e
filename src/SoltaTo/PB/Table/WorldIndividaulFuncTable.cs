/*
 * Loads the world individual function rows from WorldIndividaulFuncPB.data into the base table
 * through Init and adds no lookups of its own.
 */
namespace SoltaTo.PB.Table
{
	public class WorldIndividaulFuncTable : TableBase<WorldIndividaulFuncPB, WorldIndividaulFuncData>, ITable
	{
		public override string TablePath
		{
			get
			{
				return GameDefine.AssetPath.TableData + "WorldIndividaulFuncPB.data";
			}

			set
			{
			}
		}

		public override void LoadTable(WorldIndividaulFuncData data)
		{
			Init(data.worldIndividaulFuncPB);
		}

	}
}
