/*
 * Loads EventPromptPB rows from EventPromptPB.data, not union announcement rows. GetDataById
 * forwards to the base GetData, and Destroy adds nothing to the base teardown.
 */
namespace SoltaTo.PB.Table
{
	public class UnionAoonuncementTable : TableBase<EventPromptPB, EventPromptData>, ITable
	{
		public override string TablePath
		{
			get
			{
				return GameDefine.AssetPath.TableData + "EventPromptPB.data";
			}
			set
			{
			}
		}

		public override void LoadTable(EventPromptData data)
		{
			Init(data.eventPromptPB);
		}

		public override void Destroy()
		{
			base.Destroy();
		}

		public EventPromptPB GetDataById(int id)
		{
			return GetData(id);
		}
	}
}
