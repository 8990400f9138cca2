/*
 * Looks up rule values by tag in the DataLoad singleton, where a missing tag reads as empty, and
 * reads them either as ints or as key-value pairs for picking awards by level.
 */
using System.Collections.Generic;

public class EncounterRule
{
    public string Tag;
    public string Value;

    static string ValueOf(string tag)
    {
        EncounterRule rule = null;
        CsharpSingleton<DataLoad>.Instance.m_dicEncounterRule.TryGetValue(tag, out rule);
        return rule == null ? string.Empty : rule.Value;
    }

    public static int GetIntFromTag(string tag)
    {
        int[] values = ValueOf(tag).ToIntArray();
        return values.Length == 0 ? 0 : values[0];
    }

    public static List<KeyValuePair<int, int>> GetItemDropFromTag(string tag)
    {
        return StringHelper.GetTwoArray(ValueOf(tag));
    }

    // The value pairs a lowest level with an award index; the last pair the level reaches wins.
    public static EctypeAward GetEctypeAward(string tag, int level)
    {
        EctypeAward award = null;
        foreach (KeyValuePair<int, int> pair in GetItemDropFromTag(tag))
        {
            // With pairs (1,10),(20,11) and level 25, both pairs pass and index 11 is kept; at
            // level 0 none pass and the result is null.
            if (level >= pair.Key)
            {
                award = CsharpSingleton<DataLoad>.Instance.GetEctypeAward(pair.Value);
            }
        }
        return award;
    }
}
