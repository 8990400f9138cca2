/*
 * String shorthands that wrap string.Format, string.Concat and the null checks, plus GetTwoArray,
 * which pairs up the integers read from a text.
 */
using System.Collections.Generic;

public static class StringHelper
{
    public static string FormatEx(this string format, params object[] args)
    {
        return string.Format(format, args);
    }

    /// <summary>
    /// Also true for text made only of whitespace; Valid, by contrast, rejects only null and empty.
    /// </summary>
    public static bool IsNullOrBlank(this string text)
    {
        return string.IsNullOrWhiteSpace(text);
    }

    /// <summary>
    /// Unlike its neighbours this is not an extension, so it is called as
    /// StringHelper.IsNullOrEmpty(text).
    /// </summary>
    public static bool IsNullOrEmpty(string text)
    {
        return string.IsNullOrEmpty(text);
    }

    public static bool Valid(this string text)
    {
        return !string.IsNullOrEmpty(text);
    }

    public static string Concat(params object[] args)
    {
        return string.Concat(args);
    }

    // "[[1,2],[3,4]]" (or any text of number pairs) -> (1,2), (3,4)
    public static List<KeyValuePair<int, int>> GetTwoArray(string text)
    {
        List<KeyValuePair<int, int>> list = new List<KeyValuePair<int, int>>();
        // ToIntArray supplies the numbers; the loop stops before a lone last value, so five
        // numbers give two pairs and the fifth is dropped.
        int[] values = text.ToIntArray();
        for (int i = 0; i + 1 < values.Length; i += 2)
        {
            list.Add(new KeyValuePair<int, int>(values[i], values[i + 1]));
        }
        return list;
    }
}
