using SoltaTo.PB.Table;

/// <summary>
/// AIHelp settings read from the tables: the language alias the help pages open in.
/// </summary>
public class AIHelpDataMgr : Singleton<AIHelpDataMgr>
{
    /// <summary>
    /// The alias of the AIHelpLanguage row whose ID is the game's language; null when there is none.
    /// </summary>
    public string GetLanguageAlias(LanguageType type)
    {
        AIHelpLanguagePB data = TableDataMgr.GetTable<AIHelpLanguageTable>().GetDataByID((int)type);
        return data != null ? data.Alias : null;
    }
}
