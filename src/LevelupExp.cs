/*
 * Record of one level row: three exp values, ActionMax and an int list.
 */
using System.Collections.Generic;

public class LevelupExp
{
    public int Level;
    public int MasterExp;
    public int RetinueExp;
    public int ArrayExp;
    public int ActionMax;
    public List<int> ListEquipsDisposalQ = new List<int>();
}
