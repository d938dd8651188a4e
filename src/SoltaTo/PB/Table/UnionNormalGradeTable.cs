/*
 * Loads the union grade rows from UnionNormalGradePB.data and returns the two permission id lists
 * stored on a row.
 */
using System.Collections.Generic;

namespace SoltaTo.PB.Table
{
	public class UnionNormalGradeTable : TableBase<UnionNormalGradePB, UnionNormalGradeData>, ITable
	{
		public override string TablePath
		{
			get
			{
				return GameDefine.AssetPath.TableData + "UnionNormalGradePB.data";
			}
			set
			{
			}
		}

		public override void LoadTable(UnionNormalGradeData data)
		{
			Init(data.unionNormalGradePB);
		}

		public override void Destroy()
		{
			base.Destroy();
		}

		public List<int> GetLookPermissionDataById(int id)
		{
			// Both accessors fetch the row by id through the base GetData and return that row's
			// LookPermission or Permission list.
			return GetData(id).LookPermission;
		}

		public List<int> GetPermissionDataById(int id)
		{
			return GetData(id).Permission;
		}
	}
}
