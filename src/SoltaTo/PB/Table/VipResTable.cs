/*
 * Holds the VIP resource rows from VipResPB.data and finds one by its Attri string.
 */
using SoltaTo.Util;
namespace SoltaTo.PB.Table
{
	public class VipResTable : TableBase<VipResPB, VipResData>, ITable
	{
		public override string TablePath
		{
			get
			{
				return GameDefine.AssetPath.TableData + "VipResPB.data";
			}

			set
			{

			}
		}

		public override void LoadTable(VipResData data)
		{
			Init(data.vipResPB);
		}
		public VipResPB GetDataByAttrName(string name)
		{
			// Does an exact, case-sensitive match on Attri and returns the first row, or null
			// after Error.
			VipResPB data = DataList.Find((VipResPB lstdata) =>
			{
				return name == lstdata.Attri;
			});
			if (data == null)
			{
				Error("AttrName", name);
			}
			return data;
		}
	}
}
