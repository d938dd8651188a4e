/*
 * Holds the trade rows from TradePB.data and finds one by ID.
 */
using SoltaTo.Util;

namespace SoltaTo.PB.Table
{
	public class TradeTable : TableBase<TradePB, TradeData>, ITable
	{
		public override string TablePath
		{
			get
			{
				return GameDefine.AssetPath.TableData + "TradePB.data";
			}

			set
			{
			}
		}

		public override void LoadTable(TradeData data)
		{	
			Init(data.tradePB);
		}
		public TradePB GetDataByID(int ID)
		{
			// Does a linear search on ID and returns the first match, or null after Error is
			// called with the ID.
			TradePB data = DataList.Find((TradePB lstdata) =>
			{
				return ID == lstdata.ID;
			});
			if (data == null)
			{
				Error("TradePB ID", ID);
			}
			return data;
		}
	}
}
