/*
 * Offers the same null-or-empty dictionary test as DictionaryHelper.
 */
using System.Collections.Generic;

public static class ExtendMethod
{
    public static bool IsNullOrEmpty<K, V>(IDictionary<K, V> dic)
    {
        return dic == null || dic.Count == 0;
    }
}
