/*
 * Loads the union gift rows from UnionGiftPB.data into the base table through Init and adds no
 * lookups of its own.
 */
namespace SoltaTo.PB.Table
{
	public class UnionGiftTable : TableBase<UnionGiftPB, UnionGiftData>, ITable
	{
		public override string TablePath
		{
			get
			{
				return GameDefine.AssetPath.TableData + "UnionGiftPB.data";
			}
			set
			{
			}
		}

		public override void LoadTable(UnionGiftData data)
		{
			Init(data.unionGiftPB);
		}
	}
}
