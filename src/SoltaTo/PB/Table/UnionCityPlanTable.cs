/*
 * Holds the union city plan rows and keeps a BuildID-to-ID index beside them. SetMapping fills the
 * index and Destroy clears it, so a row can be fetched by BuildID through the base GetData. Rows
 * can also be filtered by Type.
 */
using System;
using System.Collections.Generic;
using SoltaTo.Util;

namespace SoltaTo.PB.Table
{
	public class UnionCityPlanTable : TableBase<UnionCityPlanPB,UnionCityPlanData>, ITable
	{
		private Dictionary<int, int> indexMapping = new Dictionary<int, int>();

		public override string TablePath
		{
			get
			{
				return GameDefine.AssetPath.TableData + "UnionCityPlanPB.data";
			}
			set
			{
			}
		}

		public override void LoadTable(UnionCityPlanData data)
		{
			Init(data.unionCityPlanPB);
		}

		protected  override void SetMapping(UnionCityPlanPB data)
		{
			if (!indexMapping.ContainsKey(data.BuildID))
			{
				// The first row seen for a BuildID keeps the entry. Later rows with the same
				// BuildID are not indexed.
				indexMapping.Add(data.BuildID, data.ID);
			}

		}

		public override void Destroy()
		{
			base.Destroy();
			indexMapping.Clear();
		}

		public UnionCityPlanPB GetDataByBuildID(int buildID)
		{
			int id=0;
			// If BuildID 12 maps to ID 5, the call becomes GetData(5). An unindexed BuildID
			// returns null after Error.
			if (!indexMapping.TryGetValue(buildID,out id))
			{
				Error("buildID", buildID);
				return null;
			}
			return GetData(id);
		}

		public List<UnionCityPlanPB> GetDataLstByType(int type)
		{
			List<UnionCityPlanPB> dataList = DataList.FindAll((UnionCityPlanPB data) => type == data.Type);
			if (dataList.Count == 0)
			{
				Error("Type", type);
			}
			return dataList;
		}
	}
}
