/*
 * Holds the PVE stage reward rows from PveStageRewardPB.data and collects the rows that share a
 * Section on request.
 */
using System.Collections.Generic;
using SoltaTo.Util;
namespace SoltaTo.PB.Table
{
	public class PveStageRewardTable : TableBase<PveStageRewardPB, PveStageRewardData>, ITable
	{
		public override string TablePath
		{
			get
			{
				return GameDefine.AssetPath.TableData + "PveStageRewardPB.data";
			}
			set
			{

			}
		}

		public override void LoadTable(PveStageRewardData data)
		{
			Init(data.pveStageRewardPB);
		}
		public List<PveStageRewardPB> GetDataBySectionID(int section)
		{
			// Scans all rows on each call. A section with no rows still returns an empty list,
			// after Error is called with the section.
			List<PveStageRewardPB> list = DataList.FindAll((PveStageRewardPB data) => section == data.Section);
			if (list.Count == 0)
			{
				Error("section", section);
			}
			return list;
		}
	}
}
