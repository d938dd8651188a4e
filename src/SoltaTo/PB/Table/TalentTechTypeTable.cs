/*
 * Holds the talent tech type rows from TalentTechTypePB.data and returns the rows that belong to
 * one talent tree.
 */
using System.Collections.Generic;
using SoltaTo.Util;

namespace SoltaTo.PB.Table
{
	public class TalentTechTypeTable : TableBase<TalentTechTypePB,TalentTechTypeData>, ITable
	{
		public override string TablePath
		{
			get
			{
				return GameDefine.AssetPath.TableData + "TalentTechTypePB.data";
			}

			set
			{
			}
		}

		public override void LoadTable(TalentTechTypeData data)
		{
			Init(data.talentTechTypePB);
		}
		public List<TalentTechTypePB> GetDataByTalentTree(int treeID)
		{
			// Matches treeID against each row's Tree field. An unknown tree gives an empty list
			// after Error.
			List<TalentTechTypePB> lst = DataList.FindAll(data => treeID == data.Tree);
			if (lst.Count == 0)
			{
				Error("treeID", treeID);
			}
			return lst;
		}
	}
}
