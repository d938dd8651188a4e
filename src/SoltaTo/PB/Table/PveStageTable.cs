/*
 * Holds the PVE stage rows from PveStagePB.data and gives two views of one Group: its rows, or
 * only how many there are.
 */
using System.Collections.Generic;
using SoltaTo.Util;
namespace SoltaTo.PB.Table
{
	public class PveStageTable : TableBase<PveStagePB, PveStageData>, ITable
	{
		public override string TablePath
		{
			get
			{
				return GameDefine.AssetPath.TableData + "PveStagePB.data";
			}
			set
			{

			}
		}

		public override void LoadTable(PveStageData data)
		{
			Init(data.pveStagePB);
		}
		public int GetSectionStageNum(int group)
		{
			// Builds the same filtered list as GetSectionDataByGroupID and returns only its Count.
			// A group with three stages gives 3, and an unknown group gives 0 after Error.
			List<PveStagePB> list = DataList.FindAll((PveStagePB data) => group == data.Group);
			if (list.Count == 0)
			{
				Error("Group", group);
			}
			return list.Count;
		}

		public List<PveStagePB> GetSectionDataByGroupID(int group)
		{
			List<PveStagePB> list = DataList.FindAll((PveStagePB data) => group == data.Group);
			if (list.Count == 0)
			{
				Error("Group", group);
			}

			return list;
		}
	}
}
