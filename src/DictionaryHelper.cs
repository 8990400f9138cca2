/*
 * Extension helpers for dictionaries: a null-or-empty test, a merge that copies entries in with
 * incoming values overwriting existing keys, and a copy that reads each ObscuredInt value out as a
 * plain int. DictionaryEmpty holds one shared empty dictionary per value type.
 */
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;

public static class DictionaryHelper
{
    public static bool IsNullOrEmpty<K, V>(IDictionary<K, V> dic)
    {
        return dic == null || dic.Count == 0;
    }

    public static void AddRangEx<K, V>(this IDictionary<K, V> dic, IDictionary<K, V> other)
    {
        foreach (KeyValuePair<K, V> pair in other) dic[pair.Key] = pair.Value;
    }

    public static Dictionary<K, int> ToInt<K>(this Dictionary<K, ObscuredInt> dic)
    {
        Dictionary<K, int> result = new Dictionary<K, int>(dic.Count);
        foreach (KeyValuePair<K, ObscuredInt> pair in dic) result[pair.Key] = pair.Value;
        return result;
    }
}

public static class DictionaryEmpty<T>
{
    public static readonly Dictionary<int, T> IntEmpty = new Dictionary<int, T>();
}
