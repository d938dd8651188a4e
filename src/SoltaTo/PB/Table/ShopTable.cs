/*
 * Holds the shop rows from ShopPB.data and filters them by ShopType, by SubType, or by the item a
 * row sells to read its price.
 */
using System.Collections.Generic;
using SoltaTo.Util;

namespace SoltaTo.PB.Table
{
	public class ShopTable : TableBase<ShopPB, ShopData>, ITable
	{
		public override string TablePath
		{
			get
			{
				return GameDefine.AssetPath.TableData + "ShopPB.data";
			}

			set
			{

			}
		}

		public override void LoadTable(ShopData data)
		{
			Init(data.shopPB);
		}
		public List<ShopPB> GetDataByShopType(int shopType)
		{
			// Each filter returns a new list in table order. No match gives an empty list plus a
			// call to Error.
			List<ShopPB> lstData = DataList.FindAll(data => shopType == data.ShopType);
			if (lstData.Count == 0)
			{
				Error("ShopType", shopType);
			}
			return lstData;
		}

		public List<ShopPB> GetDataBySubType(int subType)
		{
			List<ShopPB> lstData = DataList.FindAll(data => subType == data.SubType);
			if (lstData.Count == 0)
			{
				Error("SubType", subType);
			}
			return lstData;
		}

		/// <summary>
		/// 通过道具ID获取购买需要钱数
		/// </summary>
		public int GetMoneyByPropID(int _PropID)
		{
			// Compares against PropID.ItemID, and the price read is NeedItem.Count of the first
			// match. If two rows sell the item with counts 50 then 80, the result is 50.
			List<ShopPB> lstData = DataList.FindAll(data => _PropID == data.PropID.ItemID);
			if (lstData.Count == 0)
			{
				Error("PropID");
				return 0;
			}
			return lstData[0].NeedItem.Count;
		}
	}
}
