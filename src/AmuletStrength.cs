/// <summary>
/// Row for one strength level of an amulet item: level need, two costs with counts, three additions
/// with amounts, an icon and text.
/// </summary>
public class AmuletStrength
{
    public int Index;
    public int ItemID;
    public int LevelNeed;
    public int StrengthLv;
    public string StrengthName;
    public int Cost1;
    public int CostNum1;
    public int Cost2;
    public int CostNum2;
    public int Add1;
    public int AddNum1;
    public int Add2;
    public int AddNum2;
    public int Add3;
    public int AddNum3;
    public string Icon;
    public string Des;
}
