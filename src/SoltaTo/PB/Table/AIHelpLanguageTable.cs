/*
 * Loads the AIHelpLanguagePB table from its data file. GetDataByID finds a row by scanning the
 * list in order and logs a warning through Error when no row matches.
 */
namespace SoltaTo.PB.Table
{
    public class AIHelpLanguageTable : TableBase<AIHelpLanguagePB, AIHelpLanguageData>, ITable
    {
        public override string TablePath { get{ return GameDefine.AssetPath.TableData + "AIHelpLanguagePB.data";}set{} }
        public override void LoadTable(AIHelpLanguageData data)
        {
            Init(data.aiHelpLanguagePB);
        }

        // 通过ID查找数据
        public AIHelpLanguagePB GetDataByID(int ID)
        {
            AIHelpLanguagePB data = DataList.Find(delegate (AIHelpLanguagePB x) {return ID == x.ID; });
            if (data == null) { Error("AIHelpLanguagePB ID", ID); }
            return data;
        }

    }
}
