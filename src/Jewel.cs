/// <summary>
/// Record of one jewel: item and name, type, level and star needs, three attribute id/value pairs,
/// icon and CostQueue.
/// </summary>
public class Jewel
{
    public int ItemID;
    public string ItemName;
    public int JewelType;
    public int LevelNeed;
    public int ExtraPower;
    public int Attr1;
    public int Attr1Value;
    public int Attr2;
    public int Attr2Value;
    public int Attr3;
    public int Attr3Value;
    public string IconName;
    public int StarNeed;
    public int CostQueue;
}
