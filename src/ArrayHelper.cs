/*
 * Shared empty float array, and a test that is true for a null or empty collection.
 */
using System.Collections.Generic;

public static class ArrayHelper
{
    public static readonly float[] FloatEmpty = new float[0];

    public static bool IsNullOrEmpty<T>(ICollection<T> array)
    {
        return array == null || array.Count == 0;
    }
}
