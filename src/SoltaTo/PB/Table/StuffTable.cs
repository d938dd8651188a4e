/*
 * Loads the stuff rows from StuffPB.data into the base table through Init and adds no lookups of
 * its own.
 */
namespace SoltaTo.PB.Table
{
	public class StuffTable : TableBase<StuffPB, StuffData>, ITable
	{
		public override string TablePath
		{
			get
			{
				return GameDefine.AssetPath.TableData + "StuffPB.data";
			}
			set
			{
			}
		}

		public override void LoadTable(StuffData data)
		{	
			Init(data.stuffPB);
		}
	}
}
