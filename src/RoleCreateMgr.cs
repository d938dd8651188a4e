/*
 * Validates and generates lord names for role creation. Validate checks length, allowed characters
 * and a sensitive-word regex in that order, showing a toast for the first failure. The regex is
 * built lazily from every row of FilterTable joined with '|', and random names come from the first
 * and last name tables.
 */
using UnityEngine;
using System.Text;
using System.Text.RegularExpressions;
using SoltaTo.PB.Table;
using System.Collections.Generic;

public class RoleCreateMgr : Singleton<RoleCreateMgr>
{
    /// <summary>
    /// Limits count UTF-16 characters, inclusive at both ends.
    /// </summary>
    private const int cMinLength = 3;
    private const int cMaxLength = 15;
    private StringBuilder mPattern = new StringBuilder();

    public string Pattern
    {
        get
        {
            // Built only once; if the filter table is empty the pattern stays empty and rebuilding
            // is retried on each read.
            if(0 == mPattern.Length)
            {
                List<FilterPB> FilterList = TableDataMgr.GetTable<FilterTable>().GetAllData();
                for(int i = 0, max = FilterList.Count; i < max; ++i)
                {
                    FilterPB Filter = FilterList[i];
                    // Entries are joined raw, so regex metacharacters in them act as regex syntax;
                    // e.g. filters "ab" and "cd" give "ab|cd" after the trailing '|' is removed
                    // below.
                    mPattern.Append(Filter.Filter + '|');
                    if(max - 1 == i)
                    {
                        int Length = mPattern.Length;
                        mPattern.Remove(Length - 1, 1);
                    }
                }
            }

            return mPattern.ToString();
        }
    }

    public string RandomFirstName()
    {
        return TableDataMgr.GetTable<FirstNameTable>().Rand();
    }

    /// <summary>
    /// last name + first name <= 15
    /// </summary>
    public string RandomLastNameLimit(int FirstNameLength)
    {
        // One character is reserved for the separator between the names; e.g. a 4-character first
        // name leaves 10, while 13 or more leaves at most 1 and returns null.
        int Limit = cMaxLength - FirstNameLength - 1;
        if(Limit <= 1)
        {
            Debuger.LogError("RoleCreateMgr RandomLastNameLimit() Limit Too Low");
            return null;
        }

        return TableDataMgr.GetTable<LastNameTable>().RandLimit(Limit);
    }

    public bool Validate(string Name)
    {
        if(!ValidateLength(Name))
        {
            Singleton<UIMgr>.Instance.Toast(UIUtil.XLAT("LordName_Desc01"));
            return false;
        }

        // Both length and character failures show the same message.
        if(!ValidateChar(Name))
        {
            Singleton<UIMgr>.Instance.Toast(UIUtil.XLAT("LordName_Desc01"));
            return false;
        }

        if(!ValidateFilter(Name))
        {
            Singleton<UIMgr>.Instance.Toast(UIUtil.XLAT("Error110"));
            return false;
        }

        return true;
    }

    public bool ValidateFilter(string Name)
    {
        string FilterPattern = Pattern;
        // With no filter entries every name passes.
        if(0 == FilterPattern.Length)
        {
            return true;
        }

        Regex Regex = new Regex(FilterPattern);
        if(Regex.IsMatch(Name))
        {
            Match Match = Regex.Match(Name);
            Debuger.Log("Sensitive Input:{0} Match:{1}", Name, Match);
            return false;
        }

        return true;
    }

    private bool ValidateLength(string Name)
    {
        int Length = Name.Length;
        if(Length >= cMinLength && Length <= cMaxLength)
        {
            return true;
        }

        return false;
    }

    private bool ValidateChar(string Name)
    {
        for(int i = 0; i < Name.Length; ++i)
        {
            char Char = Name[i];
            // Allowed: CJK unified ideographs U+4E00 to U+9FBB, ASCII letters and digits, and
            // U+00B7, the middle dot that RoleCreateWnd puts between names.
            if(Char >= '\u4E00' && Char <= '\u9FBB')
            {
                continue;
            }

            if(Char >= 'A' && Char <= 'Z')
            {
                continue;
            }

            if(Char >= 'a' && Char <= 'z')
            {
                continue;
            }

            if(Char >= '0' && Char <= '9')
            {
                continue;
            }

            if(Char == 0xB7)
            {
                continue;
            }

            return false;
        }

        return true;
    }
}
