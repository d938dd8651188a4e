/*
 * Checks and masks text against a word list read from the Config/filterLib text asset. Its
 * comma-separated entries are joined with | into regex alternation patterns, one per group. The
 * list is loaded lazily on the first IsFilter or ReplaceAll call; both lowercase the input before
 * matching, and ReplaceAll returns the lowercased text.
 */
using System;
using System.Text.RegularExpressions;
using UnityEngine;
using System.Collections.Generic;

public class FilterHelper 
{
    private static readonly FilterHelper instance = new FilterHelper();
    public static FilterHelper Instance { get { return instance; } }

    private bool init;

    private List<string> patterns = new List<string>();

	public void InitFile()
    {
		var path = "Config/filterLib";
        var textAsset = Singleton<ResourceMgr>.Instance.Load<TextAsset>(path, LoadType.Resources);
        if (!textAsset)
            return;
        string fileText = textAsset.text;
        string[] splitFileText = fileText.Split(',');
        string pattern = string.Empty;

        var countInGroup = 0;
        var strBuilder = new System.Text.StringBuilder();
        var length = splitFileText.Length;
        // A group is flushed once countInGroup passes groupCount, so each full group covers 10001 entries.
        // With 25000 entries the groups are 10001, 10001 and 4998. Empty entries are counted but
        // not appended.
        var groupCount = 10000;

        for (int i = 0; i < length; i++)
        {
            countInGroup++;
            if (!string.IsNullOrEmpty(splitFileText[i]))
            {
                strBuilder.Append(splitFileText[i] + "|");
            }
            // When the last entry itself fills a group, this branch flushes it and the
            // remaining-data branch is skipped, so no empty trailing pattern is added.
            if (countInGroup > groupCount)
            {//每 groupCount 个敏感字分一组
                countInGroup = 0;
                if (strBuilder.ToString().EndsWith("|"))
                {
                    strBuilder = strBuilder.Remove(strBuilder.Length - 1, 1);
                }
                patterns.Add(strBuilder.ToString());
                strBuilder = new System.Text.StringBuilder();
            }
            else if (i == length - 1)//添加剩余的数据
            {
                if (strBuilder.ToString().EndsWith("|"))
                {
                    strBuilder = strBuilder.Remove(strBuilder.Length - 1, 1);
                }
                patterns.Add(strBuilder.ToString());

            }
        }
        init = true;
    }

    public bool IsFilter(string input)
    {
		input = input.ToLower ();
        // If InitFile returns early because the asset did not load, init is still set here, so
        // loading is not retried and patterns stays empty, making IsFilter return false.
        if (!init)
        {
            InitFile();
            init = true;
        }
        foreach (var ptn in patterns)
        {
            // A new Regex is built from each pattern on every call; the first pattern that matches
            // ends the search.
            Regex regex = new Regex(ptn);
            bool result = regex.IsMatch(input);
            if (result)
            {
                return true;
            }
        }
        return false;
    }

    public string ReplaceAll(string input)
    {
        if (!init)
        {
            InitFile();
            init = true;
        }

		var str = input.ToLower ();

        foreach (var ptn in patterns)
        {
            Regex regex = new Regex(ptn);
            Match match = regex.Match(str);
            if (match.Success)
            {
                // Every match of this pattern is replaced by asterisks as long as the first match,
                // e.g. a first match of 3 characters turns each match into ***.
                int length = match.Value.Length;
                string replaceStr = string.Empty;
                for (; length > 0; length--)
                    replaceStr += "*";
                str = regex.Replace(str, replaceStr);
            }
        }

        return str;
    }
}
