/*
 * Shared empty int linked list and a null-or-empty check for linked lists.
 */
using System.Collections.Generic;

public static class LinkedListHelper
{
    public static readonly LinkedList<int> IntEmpty = new LinkedList<int>();

    public static bool IsNullOrEmpty<T>(LinkedList<T> list)
    {
        return list == null || list.Count == 0;
    }
}
