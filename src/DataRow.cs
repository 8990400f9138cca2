/*
 * Holds one table row as strings and converts cells on demand into numbers, booleans, enums,
 * lists, jagged int arrays and Unity vectors. Cells are reached by position, or by name through
 * the owning DataTable's Columns map. All parsing uses the invariant culture, and the list readers
 * share one Split that trims entries and drops empty ones.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

// List cells separate their values with '|'; a two-level cell separates its groups with ';'.
public class DataRow
{
    private DataTable m_Table;
    private string[] m_Cells;

    public DataRow(DataTable table)
    {
        m_Table = table;
        // The cell count is fixed here from the table's current column count, so columns are
        // expected to exist before rows are made; every cell starts empty rather than null.
        m_Cells = new string[table.ColumnsCount];
        for (int i = 0; i < m_Cells.Length; ++i)
        {
            m_Cells[i] = string.Empty;
        }
    }

    public string this[int index]
    {
        get { return m_Cells[index]; }
        // Null is stored as empty, so the typed readers below can trim any cell without a null
        // check.
        set { m_Cells[index] = value ?? string.Empty; }
    }

    public string this[string column]
    {
        // A name missing from the table's Columns map makes the dictionary lookup throw.
        get { return m_Cells[m_Table.Columns[column]]; }
    }

    public string ToString(string column)
    {
        return this[column];
    }

    public int ToInt(string column)
    {
        string s = this[column].Trim();
        // Parsing goes through double and the cast truncates, so "3.9" gives 3 and "1e2" gives
        // 100; a blank cell gives 0.
        return s.Length == 0 ? 0 : (int)double.Parse(s, CultureInfo.InvariantCulture);
    }

    public float ToFloat(string column)
    {
        string s = this[column].Trim();
        return s.Length == 0 ? 0f : float.Parse(s, CultureInfo.InvariantCulture);
    }

    public bool ToBoolean(string column)
    {
        string s = this[column].Trim();
        // Only "1" or "true" in any letter case count as true; "0", "yes" or a blank cell give
        // false.
        return s == "1" || string.Equals(s, "true", StringComparison.OrdinalIgnoreCase);
    }

    public T ToEnum<T>(string column)
    {
        return (T)Enum.Parse(typeof(T), this[column].Trim(), true);
    }

    public string[] ToStringArray(string column)
    {
        return Split(this[column], '|');
    }

    public List<string> ToStringList(string column)
    {
        return new List<string>(ToStringArray(column));
    }

    public int[] ToIntArray(string column)
    {
        return ToInts(this[column]);
    }

    public List<int> ToIntList(string column)
    {
        return new List<int>(ToIntArray(column));
    }

    public List<List<int>> ToIntListList(string column)
    {
        List<List<int>> list = new List<List<int>>();
        foreach (string group in Split(this[column], ';'))
        {
            // For "1|2;3" this yields [[1,2],[3]], and because Split drops empty groups, "1;;2"
            // gives two lists, not three.
            list.Add(new List<int>(ToInts(group)));
        }
        return list;
    }

    public int[][] ToTwoArray(string column)
    {
        string[] groups = Split(this[column], ';');
        int[][] array = new int[groups.Length][];
        for (int i = 0; i < groups.Length; ++i)
        {
            array[i] = ToInts(groups[i]);
        }
        return array;
    }

    public List<T> ToEnumList<T>(string column)
    {
        List<T> list = new List<T>();
        foreach (string s in ToStringArray(column))
        {
            list.Add((T)Enum.Parse(typeof(T), s, true));
        }
        return list;
    }

    public Vector2 ToVector2(string column)
    {
        float[] v = ToFloats(this[column], 2);
        return new Vector2(v[0], v[1]);
    }

    public Vector3 ToVector3(string column)
    {
        float[] v = ToFloats(this[column], 3);
        return new Vector3(v[0], v[1], v[2]);
    }

    private static string[] Split(string cell, char separator)
    {
        return cell.Split(new char[] { separator }, StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries);
    }

    private static int[] ToInts(string cell)
    {
        return Array.ConvertAll(Split(cell, '|'), s => int.Parse(s, CultureInfo.InvariantCulture));
    }

    private static float[] ToFloats(string cell, int count)
    {
        float[] v = new float[count];
        string[] parts = Split(cell, '|');
        // Missing parts stay 0 and extra parts are ignored, so "1|2" read as a Vector3 gives (1,
        // 2, 0).
        for (int i = 0; i < count && i < parts.Length; ++i)
        {
            v[i] = float.Parse(parts[i], CultureInfo.InvariantCulture);
        }
        return v;
    }
}
