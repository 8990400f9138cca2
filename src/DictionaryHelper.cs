using System.Collections.Generic;

public static class DictionaryHelper
{
    public static bool IsNullOrEmpty<K, V>(IDictionary<K, V> dic)
    {
        return dic == null || dic.Count == 0;
    }

    public static void AddRangEx<K, V>(IDictionary<K, V> dic, IDictionary<K, V> other)
    {
        foreach (KeyValuePair<K, V> pair in other) dic[pair.Key] = pair.Value;
    }
}
