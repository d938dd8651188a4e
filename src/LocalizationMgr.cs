/*
 * Resolves localized text and sprite names from the language and sprite-name tables, using one
 * global language choice. The language defaults to Chinese in the Windows editor and to English on
 * every other platform, and it can be changed at any time through Type. When a table row is
 * missing, both lookups return the key itself.
 */
using UnityEngine;
using SoltaTo.PB.Table;

public enum LanguageType
{
    English,
    Chinese,
}

public static class LocalizationMgr
{
    static LocalizationMgr()
    {
        if (Application.platform == RuntimePlatform.WindowsEditor)
        {
            Type = LanguageType.Chinese;
        }
        else
        {
            Type = LanguageType.English;
        }
    }
    /// <summary>
    /// Read on every lookup, so setting it affects all later calls.
    /// </summary>
    public static LanguageType Type
    {
        get;
        set;
    }

    /// <summary>
    /// 返回当前语言的翻译文本
    /// </summary>
    /// <param name="key">使用到的Key</param> 
    public static string GetLanguage(string key)
    {
        // A null key returns an empty string without querying the table.
        if (key == null)
        {
            return string.Empty;
        }

        LanguagePB lang = TableDataMgr.GetTable<LanguageTable>().GetData(key);
        if (lang == null)
        {
            Debuger.Log("Not Find Language Key={0}", key);
            // Returning the raw key makes the missing entry visible in the UI.
            return key;
        }
        if (Type == LanguageType.Chinese)
        {
            return lang.SimplifiedChinese;
        }
        else if (Type == LanguageType.English)
        {
            return lang.English;
        }

        // Reached only for a Type value outside the two named members, which falls back to
        // English.
        Debuger.Log("Not Find Language Type=" + Type);
        return lang.English;
    }

    public static string GetSpriteNameByTable(string key)
    {
        SpriteNamePB sPB = TableDataMgr.GetTable<SpriteNameTable>().GetData(key);
        if (sPB == null)
        {
            // Same fallback as GetLanguage: the key itself is used as the sprite name.
            Debuger.Log("Not Find SpriteName Key=" + key);
            return key;
        }
        if (Type == LanguageType.Chinese)
        {
            return sPB.Chinese;
        }
        else if (Type == LanguageType.English)
        {
            return sPB.English;
        }

        Debuger.Log("Not Find Language Type=" + Type);
        return sPB.English;
    }
}
