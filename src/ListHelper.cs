/*
 * Collection helpers: shared empty lists, a null-or-empty test, and adds that skip items already
 * present. IntEmpty and ListEmpty<T>.Empty are single shared instances, so adding to one changes
 * it for every caller.
 */
using System.Collections.Generic;

public static class ListHelper
{
    public static readonly List<int> IntEmpty = new List<int>();

    public static bool IsNullOrEmpty<T>(this ICollection<T> list)
    {
        return list == null || list.Count == 0;
    }

    public static void AddHash<T>(this List<T> list, T item)
    {
        // Contains scans the list, so each add is linear in its length; AddRangeHash also drops
        // repeats within the items it is given.
        if (!list.Contains(item)) list.Add(item);
    }

    public static void AddRangeHash<T>(this List<T> list, IEnumerable<T> items)
    {
        foreach (T item in items) AddHash(list, item);
    }
}

public static class ListEmpty<T>
{
    public static readonly List<T> Empty = new List<T>();
}
