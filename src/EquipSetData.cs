/*
 * Describes an equipment set: name, required piece count, attributes by key, and member ids.
 */
using System.Collections.Generic;

public class EquipSetData
{
    public int SetID;
    public string SetName;
    public int SetReqNum;
    public Dictionary<int, SetAttr> AttrList = new Dictionary<int, SetAttr>();
    public LinkedList<int> EquipList = new LinkedList<int>();
}
