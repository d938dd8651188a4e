/*
 * Loads AIHelpSettingPB rows from their data file and offers two first-match lookups, one by ID
 * and one by Name. On a miss, each logs through Error and then passes the null on to the caller.
 */
namespace SoltaTo.PB.Table
{
    using System;
    using SoltaTo.Util;

    public class AIHelpSettingTable : TableBase<AIHelpSettingPB, AIHelpSettingData>, ITable
    {
        public override string TablePath
        {
            get
            {
                return (GameDefine.AssetPath.TableData + "AIHelpSettingPB.data");
            }
            set
            {
            }
        }

        public override void LoadTable(AIHelpSettingData data)
        {
            base.Init(data.aiHelpSettingPB);
        }

        public AIHelpSettingPB GetDataByID(int ID)
        {
            AIHelpSettingPB tb = this.DataList.Find<AIHelpSettingPB>(data => ID == data.ID);
            if (tb == null)
            {
                base.Error(new object[] { "AIHelpSettingPB ID", ID });
            }
            return tb;
        }

        public AIHelpSettingPB GetDataByName(string name)
        {
            // Both sides are trimmed, so " Gate " matches a row named "Gate  ". A null name, or a
            // row with a null Name, throws inside the predicate.
            AIHelpSettingPB tb = this.DataList.Find<AIHelpSettingPB>(data => name.Trim() == data.Name.Trim());
            if (tb == null)
            {
                base.Error(new object[] { "AIHelpSettingPB name", name });
            }
            return tb;
        }
    }
}
