/*
 * Describes a table by name, a map from trimmed column name to position, and its rows in insertion
 * order. NewRow creates a row sized to the current column count and appends it, so columns are
 * added first.
 */
using System.Collections.Generic;

public class DataTable
{
    public string Name;
    public LinkedList<DataRow> Rows = new LinkedList<DataRow>();
    public Dictionary<string, int> Columns = new Dictionary<string, int>();

    public DataTable(string name)
    {
        Name = name;
    }

    public int ColumnsCount
    {
        get { return Columns.Count; }
    }

    public void AddColumn(string name)
    {
        Columns[name.Trim()] = Columns.Count;
    }

    public bool IsExistColumn(string name)
    {
        return Columns.ContainsKey(name);
    }

    public DataRow NewRow()
    {
        DataRow row = new DataRow(this);
        Rows.AddLast(row);
        return row;
    }
}
