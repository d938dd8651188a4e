/*
 * Loads the AIHelpLinkPB rows from AIHelpLinkPB.data and finds one by ID with a linear search,
 * logging through the base Error call when no row matches.
 */
namespace SoltaTo.PB.Table
{
    using SoltaTo.Util;

    public class AIHelpLinkTable : TableBase<AIHelpLinkPB, AIHelpLinkData>, ITable
    {
        public override string TablePath
        {
            get
            {
                return (GameDefine.AssetPath.TableData + "AIHelpLinkPB.data");
            }
            set
            {
            }
        }

        public override void LoadTable(AIHelpLinkData data)
        {
            base.Init(data.aiHelpLinkPB);
        }

        public AIHelpLinkPB GetDataByID(int ID)
        {
            // Scans DataList on every call, and a null result is treated as no row.
            AIHelpLinkPB tb = this.DataList.Find<AIHelpLinkPB>(data => ID == data.ID);
            if (tb == null)
            {
                base.Error(new object[] { "AIHelpLinkPB ID", ID });
            }
            return tb;
        }
    }
}
