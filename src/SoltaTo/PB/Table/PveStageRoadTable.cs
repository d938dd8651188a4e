/*
 * Holds the PVE stage road rows from PveStageRoadPB.data and returns the rows that share a Group.
 */
using System.Collections.Generic;
using SoltaTo.Util;
namespace SoltaTo.PB.Table
{
	public class PveStageRoadTable : TableBase<PveStageRoadPB, PveStageRoadData>, ITable
	{
		public override string TablePath
		{
			get
			{
				return GameDefine.AssetPath.TableData + "PveStageRoadPB.data";
			}
			set
			{

			}
		}

		public override void LoadTable(PveStageRoadData data)
		{
			Init(data.pveStageRoadPB);
		}
		public List<PveStageRoadPB> GetRoadDataByGroupID(int group)
		{
			// Does a linear scan in table order. An unknown group is reported through Error and
			// yields an empty list, never null.
			List<PveStageRoadPB> list = DataList.FindAll((PveStageRoadPB data) => group == data.Group);
			if (list.Count == 0)
			{
				Error("Group", group);
			}
			return list;
		}
	}
}
