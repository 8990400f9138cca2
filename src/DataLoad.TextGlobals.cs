/*
 * Loads several CSV tables into lookup collections on the DataLoad singleton and answers queries
 * against them. Each Read method checks NeedRead, opens the file into a DataTable and, only if
 * OpenCSVFile succeeds, replaces its field with a new collection sized to the row count, walking
 * rows in file order. If the file fails to open, the previous collection stays as it was. The
 * getters only read these fields, so the matching Read must have filled them first. On a miss,
 * text lookups return the key itself, the enum helpers return zero or an empty string, and object
 * lookups return null.
 */
using System;
using System.Collections.Generic;

public partial class DataLoad : CsharpSingleton<DataLoad>
{
    void ReadClientTips(string file)
    {
        if (!NeedRead(file))
        {
            return;
        }
        DataTable dt = new DataTable(file);
        if (OpenCSVFile(ref dt, file))
        {
            // Rows are stored by indexer assignment, not Add, so a repeated Key keeps the text of
            // its last row instead of throwing.
            m_ClientTips = new Dictionary<string, string>(dt.Rows.Count);
            for (LinkedListNode<DataRow> pNode = dt.Rows.First; pNode != null; pNode = pNode.Next)
            {
                m_ClientTips[pNode.Value["Key"]] = pNode.Value["Text"];
            }
        }
    }

    public string GetClientTips(string key)
    {
        string text = null;
        if (m_ClientTips.TryGetValue(key, out text))
        {
            return text;
        }
        // Returning the key on a miss means a missing entry shows its key instead of a null or
        // blank string.
        return key;
    }

    void ReadLanguage(string file)
    {
        if (!NeedRead(file))
        {
            return;
        }
        DataTable dt = new DataTable(file);
        if (OpenCSVFile(ref dt, file))
        {
            m_text = new Dictionary<string, string>(dt.Rows.Count);
            for (LinkedListNode<DataRow> pNode = dt.Rows.First; pNode != null; pNode = pNode.Next)
            {
                m_text[pNode.Value["Key"]] = pNode.Value["Text"];
            }
        }
    }

    public string GetText(string key)
    {
        string text = null;
        if (m_text.TryGetValue(key, out text))
        {
            return text;
        }
        // Same fallback as GetClientTips: an unknown key comes back unchanged.
        return key;
    }

    void ReadEnumGlobal(string file)
    {
        if (!NeedRead(file))
        {
            return;
        }
        DataTable dt = new DataTable(file);
        if (OpenCSVFile(ref dt, file))
        {
            m_EnumGlobal = new Dictionary<string, enumGlobal>(dt.Rows.Count);
            for (LinkedListNode<DataRow> pNode = dt.Rows.First; pNode != null; pNode = pNode.Next)
            {
                enumGlobal model = new enumGlobal();
                model.Tag = pNode.Value["Tag"];
                model.Value = pNode.Value.ToFloat("Value");
                model.Text = pNode.Value["Text"];
                // Each DropList entry is read as an int pair, passing drop[0] and drop[1] to
                // ItemDrop, so every inner array needs at least two elements.
                foreach (int[] drop in pNode.Value.ToTwoArray("DropList"))
                {
                    model.WrestleDropList.Add(new ItemDrop(drop[0], drop[1]));
                }
                // Keyed by Tag, so a later row with the same tag replaces the earlier model.
                m_EnumGlobal[model.Tag] = model;
            }
        }
    }

    public enumGlobal GetEnumGlobal(string tag)
    {
        enumGlobal e = null;
        if (m_EnumGlobal.TryGetValue(tag, out e))
        {
            return e;
        }
        return null;
    }

    public int enumValue(string tag)
    {
        enumGlobal e = GetEnumGlobal(tag);
        // The cast truncates toward zero, so a Value of 2.9 gives 2 and -1.5 gives -1; use
        // enumNumber when the fraction matters.
        return e == null ? 0 : (int)e.Value;
    }

    public float enumNumber(string tag)
    {
        enumGlobal e = GetEnumGlobal(tag);
        return e == null ? 0f : e.Value;
    }

    public string enumText(string tag)
    {
        enumGlobal e = GetEnumGlobal(tag);
        // A missing tag gives an empty string, unlike GetText, which falls back to the key.
        return e == null ? string.Empty : e.Text;
    }

    void ReadLevelupExp(string file)
    {
        if (!NeedRead(file))
        {
            return;
        }
        DataTable dt = new DataTable(file);
        if (OpenCSVFile(ref dt, file))
        {
            m_LevelupExp = new Dictionary<int, LevelupExp>(dt.Rows.Count);
            for (LinkedListNode<DataRow> pNode = dt.Rows.First; pNode != null; pNode = pNode.Next)
            {
                LevelupExp model = new LevelupExp();
                model.Level = pNode.Value.ToInt("Level");
                model.MasterExp = pNode.Value.ToInt("MasterExp");
                model.RetinueExp = pNode.Value.ToInt("RetinueExp");
                model.ArrayExp = pNode.Value.ToInt("ArrayExp");
                model.ActionMax = pNode.Value.ToInt("ActionMax");
                model.ListEquipsDisposalQ = pNode.Value.ToIntList("EquipsDisposalQ");
                // Keyed by Level, so a repeated level keeps its last row.
                m_LevelupExp[model.Level] = model;
            }
        }
    }

    public LevelupExp GetLevelupExp(int level)
    {
        LevelupExp l = null;
        if (m_LevelupExp.TryGetValue(level, out l))
        {
            return l;
        }
        return null;
    }

    public int GetLevelCount()
    {
        // This counts distinct level rows, not the highest level: rows for levels 1, 2 and 5 give
        // 3.
        return m_LevelupExp.Count;
    }

    void ReadPlayerIcon(string file)
    {
        if (!NeedRead(file))
        {
            return;
        }
        DataTable dt = new DataTable(file);
        if (OpenCSVFile(ref dt, file))
        {
            m_PlayerIcon = new Dictionary<int, string>(dt.Rows.Count);
            for (LinkedListNode<DataRow> pNode = dt.Rows.First; pNode != null; pNode = pNode.Next)
            {
                // Stored by Index, so a repeated index keeps the icon from its last row.
                m_PlayerIcon[pNode.Value.ToInt("Index")] = pNode.Value["Icon"];
            }
        }
    }

    public string GetPlayerIcon(int index)
    {
        string icon = null;
        if (m_PlayerIcon.TryGetValue(index, out icon))
        {
            return icon;
        }
        // A missing index gives an empty string rather than null.
        return string.Empty;
    }

    void ReadNameList(string file)
    {
        if (!NeedRead(file))
        {
            return;
        }
        DataTable dt = new DataTable(file);
        if (OpenCSVFile(ref dt, file))
        {
            // Both lists are filled from the same rows in step, so index i in each comes from row
            // i and their lengths always match.
            m_FirstName = new List<string>(dt.Rows.Count);
            m_SecondName = new List<string>(dt.Rows.Count);
            for (LinkedListNode<DataRow> pNode = dt.Rows.First; pNode != null; pNode = pNode.Next)
            {
                m_FirstName.Add(pNode.Value["FirstName"]);
                m_SecondName.Add(pNode.Value["SecondName"]);
            }
        }
    }

    void ReadWordBlock(string file)
    {
        if (!NeedRead(file))
        {
            return;
        }
        DataTable dt = new DataTable(file);
        if (OpenCSVFile(ref dt, file))
        {
            // A linked list keeps file order, which decides which word MatchWordBlock reports
            // first.
            m_WordBlock = new LinkedList<string>();
            for (LinkedListNode<DataRow> pNode = dt.Rows.First; pNode != null; pNode = pNode.Next)
            {
                m_WordBlock.AddLast(pNode.Value["Word"]);
            }
        }
    }

    public string MatchWordBlock(string content)
    {
        foreach (string word in m_WordBlock)
        {
            // Empty words are skipped because Contains("") is true for any content and would match
            // everything. With words "ab" then "abc" and content "xabcx", the loop returns "ab".
            if (word.Length > 0 && content.Contains(word))
            {
                return word;
            }
        }
        // An empty result means no listed word occurs in the content.
        return string.Empty;
    }

    void ReadLoadingTip(string file)
    {
        if (!NeedRead(file))
        {
            return;
        }
        DataTable dt = new DataTable(file);
        if (OpenCSVFile(ref dt, file))
        {
            m_LoadingTips = new List<LoadingTip>(dt.Rows.Count);
            for (LinkedListNode<DataRow> pNode = dt.Rows.First; pNode != null; pNode = pNode.Next)
            {
                LoadingTip model = new LoadingTip();
                model.Text = pNode.Value["Text"];
                m_LoadingTips.Add(model);
            }
        }
    }

    public int GetLoadingTipCount()
    {
        return m_LoadingTips.Count;
    }

    public LoadingTip GetLoadingTipFromIndex(int index)
    {
        // The index must lie in 0 to GetLoadingTipCount() - 1; the List indexer throws
        // ArgumentOutOfRangeException otherwise.
        return m_LoadingTips[index];
    }
}
