/*
 * Loads the world button rows from WorldButtonPB.data into the base table through Init and adds no
 * lookups of its own.
 */
namespace SoltaTo.PB.Table
{
	public class WorldButtonTable : TableBase<WorldButtonPB, WorldButtonData>, ITable
	{
		public override string TablePath
		{
			get
			{
				return GameDefine.AssetPath.TableData + "WorldButtonPB.data";
			}

			set
			{
			}
		}

		public override void LoadTable(WorldButtonData data)
		{
            Init(data.worldButtonPB);
		}
		
	}
}
