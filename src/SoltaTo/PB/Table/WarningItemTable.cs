/*
 * Loads the warning item rows from WarningItemPB.data into the base table through Init and adds no
 * lookups of its own.
 */
namespace SoltaTo.PB.Table
{
	public class WarningItemTable : TableBase<WarningItemPB, WarningItemData>, ITable
	{
		public override string TablePath
		{
			get
			{
				return GameDefine.AssetPath.TableData + "WarningItemPB.data";
			}
			set
			{
			}
		}

		public override void LoadTable(WarningItemData data)
		{
			Init(data.warningItemPB);
		}
	}
}
