/*
 * Loads the union grade count rows from UnionGradeNumPB.data. GetDataById forwards straight to the
 * base GetData, and Destroy does nothing beyond the base teardown.
 */
namespace SoltaTo.PB.Table
{
	public class UnionGradeNumTable : TableBase<UnionGradeNumPB, UnionGradeNumData>, ITable
	{
		public override string TablePath
		{
			get
			{
				return GameDefine.AssetPath.TableData + "UnionGradeNumPB.data";
			}
			set
			{
			}
		}

		public override void LoadTable(UnionGradeNumData data)
		{
			Init(data.unionGradeNumPB);
		}

		public override void Destroy()
		{
			base.Destroy();
		}

		public UnionGradeNumPB GetDataById(int id)
		{
			return GetData(id);
		}
	}
}
