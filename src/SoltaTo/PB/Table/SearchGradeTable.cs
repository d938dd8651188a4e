/*
 * Loads the search grade rows from SearchGradePB.data into the base table through Init and adds no
 * lookups of its own.
 */
using SoltaTo.Util;
namespace SoltaTo.PB.Table
{
	public class SearchGradeTable : TableBase<SearchGradePB, SearchGradeData>, ITable
	{
		public override string TablePath
		{
			get
			{
				return GameDefine.AssetPath.TableData + "SearchGradePB.data";
			}

			set
			{
			}
		}

		public override void LoadTable(SearchGradeData data)
		{
			Init(data.searchGradePB);
		}
	}
}
