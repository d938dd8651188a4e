/*
 * Loads the recharge reward rows from RechargeRewardPB.data and passes them to the base table
 * through Init, with no extra lookups.
 */
using SoltaTo.Util;

namespace SoltaTo.PB.Table
{
	public class RechargeRewardTable : TableBase<RechargeRewardPB, RechargeRewardData>, ITable
	{
		public override string TablePath
		{
			get
			{
				return GameDefine.AssetPath.TableData + "RechargeRewardPB.data";
			}

			set
			{
			}
		}

		public override void LoadTable(RechargeRewardData data)
		{
			Init(data.rechargeRewardPB);
		}
	}
}
