/*
 * Loads the recharge gift rows from RechargeGiftPB.data into the base table through Init and adds
 * no lookups of its own.
 */
using System.Collections.Generic;

namespace SoltaTo.PB.Table
{
	public class RechargeGiftTable : TableBase<RechargeGiftPB, RechargeGiftData>, ITable
	{
		Dictionary<string, int> indexMapping = new Dictionary<string, int>();

		public override string TablePath
		{
			get
			{
				return GameDefine.AssetPath.TableData + "RechargeGiftPB.data";
			}

			// Anything assigned to TablePath is ignored, and the getter always rebuilds the path.
			set
			{
			}
		}

		public override void LoadTable(RechargeGiftData data)
		{
			Init(data.rechargeGiftPB);
		}
	}
}
