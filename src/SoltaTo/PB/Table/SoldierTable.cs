/*
 * Holds the soldier rows from SoldierPB.data and looks them up by Type alone or by Type together
 * with Lv.
 */
using System.Collections.Generic;
using SoltaTo.Util;
namespace SoltaTo.PB.Table
{
	public class SoldierTable : TableBase<SoldierPB, SoldierData>, ITable
	{
		public override string TablePath
		{
			get
			{
				return GameDefine.AssetPath.TableData + "SoldierPB.data";
			}
			set
			{
			}
		}

		public override void LoadTable(SoldierData data)
		{
			Init(data.soldierPB);
		}
		public SoldierPB GetDataByTypeAndLv(int type, int lv)
		{
			// Both Type and Lv must match, and the first such row wins. No match returns null
			// after Error reports both keys.
			SoldierPB soldier = DataList.Find((SoldierPB data) => type == data.Type && lv == data.Lv);
			if (soldier == null)
			{
				Error("Type", type, "Lv", lv);
			}
			return soldier;
		}
		public List<SoldierPB> GetDataByType(int type)
		{
			List<SoldierPB> soldierLst = DataList.FindAll(data => type == data.Type);
			if (soldierLst == null)
			{
				Error("Type", type);
			}
			return soldierLst;
		}
	}
}
