/*
 * Holds the wish tree type rows from WishTreeTypePB.data and filters them by a type number.
 */
using System;
using System.Collections.Generic;
using SoltaTo.Util;

namespace SoltaTo.PB.Table
{
	public class WishTreeTypeTable : TableBase<WishTreeTypePB,WishTreeTypeData>, ITable
	{
		public override string TablePath
		{
			get
			{
				return GameDefine.AssetPath.TableData + "WishTreeTypePB.data";
			}

			set
			{
			}
		}

		public override void LoadTable(WishTreeTypeData data)
		{
			Init(data.wishTreeTypePB);
		}

		public List<WishTreeTypePB> GetOverviewDataByType(int type)
		{
			// The type argument is compared with each row's ID field, so the list holds the rows
			// with that ID. No match gives an empty list after Error.
			List<WishTreeTypePB> lst = DataList.FindAll(data => type == data.ID);
			if (lst.Count == 0)
			{
				Error("Type", type);
			}
			return lst;
		}
		
	}
}
