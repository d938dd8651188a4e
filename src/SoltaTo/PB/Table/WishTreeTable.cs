/*
 * Holds the wish tree rows from WishTreePB.data and returns all rows for one level.
 */
using System.Collections.Generic;
using SoltaTo.Util;

namespace SoltaTo.PB.Table
{
	public class WishTreeTable : TableBase<WishTreePB,WishTreeData>, ITable
	{
		public override string TablePath
		{
			get
			{
				return GameDefine.AssetPath.TableData + "WishTreePB.data";
			}

			set
			{
			}
		}

		public override void LoadTable(WishTreeData data)
		{
			Init(data.wishTreePB);
		}
		public List<WishTreePB> GetDataByLv(int Lv)
		{
			// Collects every row whose Lv equals the argument, in table order. A level with no
			// rows gives an empty list after Error.
			List<WishTreePB> lst = DataList.FindAll(data => Lv == data.Lv);
			if (lst.Count == 0)
			{
				Error("lv:", Lv);
			}
			return lst;
		}
	}
}
