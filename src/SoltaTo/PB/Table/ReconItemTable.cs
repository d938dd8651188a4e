/*
 * Loads the recon item rows from ReconItemPB.data into the base table through Init and adds no
 * lookups of its own.
 */
using SoltaTo.Util;
namespace SoltaTo.PB.Table
{
	public class ReconItemTable : TableBase<ReconItemPB, ReconItemData>, ITable
	{
		public override string TablePath
		{
			get
			{
				return GameDefine.AssetPath.TableData + "ReconItemPB.data";
			}

			set
			{
			}
		}

		public override void LoadTable(ReconItemData data)
		{
			Init(data.reconItemPB);
		}
	}
}
