/*
 * Holds the union permission rows read from UnionPermissionPB.data under the shared table-data
 * folder. It passes them to the base table through Init and looks rows up by id or by State.
 */
using System.Collections.Generic;
using SoltaTo.Util;
namespace SoltaTo.PB.Table
{
	public class PermissionTable : TableBase<UnionPermissionPB, UnionPermissionData>, ITable
	{
		public override string TablePath
		{
			get
			{
				return GameDefine.AssetPath.TableData + "UnionPermissionPB.data";
			}
			set
			{
			}
		}

		public override void LoadTable(UnionPermissionData data)
		{
			Init(data.unionPermissionPB);
		}

		public override void Destroy()
		{
			base.Destroy();
		}

		public UnionPermissionPB GetDataById(int id)
		{
			return GetData(id);
		}

		public List<UnionPermissionPB> GetDataByState(int state)
		{
			// Puts every row whose State equals the argument into a new list, in table order.
			List<UnionPermissionPB> list = DataList.FindAll((UnionPermissionPB data) => state == data.State);
			if (list == null)
			{
				Error("state", state);
			}
			return list;
		}
	}
}
