/*
 * One tag of the clash rule table with its Value kept as raw text, plus static helpers that find a
 * tag through DataLoad and read its Value as an int, an int list or a time of day.
 */
using System;
using System.Collections.Generic;

public class ClashRule
{
    public string Tag;
    public string Value;
    public string Text;

    /// <summary>
    /// An unknown tag gives an empty string, so the parsers below never receive null.
    /// </summary>
    static string ValueOf(string tag)
    {
        ClashRule rule = CsharpSingleton<DataLoad>.Instance.GetClashRuleFromTag(tag);
        return rule == null ? string.Empty : rule.Value;
    }

    public static int GetIntFromTag(string tag)
    {
        int[] values = ValueOf(tag).ToIntArray();
        // Only the first number counts; an empty array gives 0.
        return values.Length == 0 ? 0 : values[0];
    }

    public static List<int> GetListIntFromTag(string tag)
    {
        return new List<int>(ValueOf(tag).ToIntArray());
    }

    // The value is a time of day, "hh:mm:ss".
    public static TimeSpan GetTimeSpanFromTag(string tag)
    {
        TimeSpan span;
        // On failure TryParse sets span to TimeSpan.Zero, so an unknown or unreadable tag reads as
        // 00:00:00.
        TimeSpan.TryParse(ValueOf(tag), out span);
        return span;
    }
}
