/*
 * Looks up display strings by integer id in the table for the system language. Each language's
 * table is built on first use from a Resources text file and cached in tables for the rest of the
 * run.
 */
using System.Collections.Generic;
using UnityEngine;

public class i18n
{
    private static Dictionary<int, Dictionary<int, string>> tables = new Dictionary<int, Dictionary<int, string>>();

    // follows the system language: simplified Chinese or English
    public static int CurrentLanguage
    {
        get
        {
            if (Application.systemLanguage == SystemLanguage.ChineseSimplified)
            {
                return LANGUAGE_TYPE.CHINESE_SIMPLIFIED;
            }
            return LANGUAGE_TYPE.ENGLISH;
        }
    }

    public static string GetString(int id)
    {
        // An id that is not in the table throws KeyNotFoundException from the dictionary indexer.
        return GetTable(CurrentLanguage)[id];
    }

    private static Dictionary<int, string> GetTable(int language)
    {
        Dictionary<int, string> table;
        if (tables.TryGetValue(language, out table))
        {
            return table;
        }
        table = new Dictionary<int, string>();
        string path = language == LANGUAGE_TYPE.CHINESE_SIMPLIFIED ? "Strings/zh" : "Strings/en";
        TextAsset asset = Resources.Load(path) as TextAsset;
        foreach (string line in asset.text.Split('\n'))
        {
            int tab = line.IndexOf('\t');
            if (tab <= 0)
            {
                continue;
            }
            // Each line is an id, a tab, then the text. A literal backslash-n becomes a line break
            // and a trailing \r from CRLF files is dropped. Lines with no tab, or with a tab at
            // the start, are skipped, and a repeated id overwrites the earlier one.
            table[int.Parse(line.Substring(0, tab))] = line.Substring(tab + 1).TrimEnd('\r').Replace("\\n", "\n");
        }
        tables[language] = table;
        return table;
    }
}
