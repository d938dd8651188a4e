/*
 * Loads the VIP rows from VipPB.data into the base table through Init. Destroy does nothing beyond
 * the base teardown.
 */
namespace SoltaTo.PB.Table
{
	public class VipTable : TableBase<VipPB, VipData>, ITable
	{
		public override string TablePath
		{
			get
			{
				return GameDefine.AssetPath.TableData + "VipPB.data";
			}

			set
			{
			}
		}

		public override void LoadTable(VipData data)
		{
			Init(data.vipPB);
		}

		public override void Destroy()
		{
			base.Destroy();
		}
	}
}
