/*
 * Loads the task rows from TaskPB.data into the base table through Init and adds no lookups of its
 * own.
 */
namespace SoltaTo.PB.Table
{
	public class TaskTable : TableBase<TaskPB, TaskData>, ITable
	{
		public override string TablePath
		{
			get
			{
				return GameDefine.AssetPath.TableData + "TaskPB.data";
			}

			set
			{
			}
		}

		public override void LoadTable(TaskData data)
		{
			Init(data.taskPB);
		}
	}
}
