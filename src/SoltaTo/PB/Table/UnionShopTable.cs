/*
 * Holds the union shop rows from UnionShopPB.data and finds one by the item it sells.
 */
namespace SoltaTo.PB.Table
{
	public class UnionShopTable : TableBase<UnionShopPB, UnionShopData>, ITable
	{
		public override string TablePath
		{
			get
			{
				return GameDefine.AssetPath.TableData + "UnionShopPB.data";
			}

			set
			{
			}
		}

		public override void LoadTable(UnionShopData data)
		{
			Init(data.unionShopPB);
		}
		public UnionShopPB GetDataByItemId(int itemID)
		{
			// Matches on the Itemid field, not on the Id key that GetKeyName reports. It returns
			// the first match, or null after Error.
			UnionShopPB data = DataList.Find(x => x.Itemid == itemID);
			if (data == null)
			{
				Error("ItemID", itemID);
			}

			return data;
		}

		protected override string GetKeyName()
		{
			return "Id";
		}
	}
}
