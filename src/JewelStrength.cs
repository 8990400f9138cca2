/// <summary>
/// Record of one strengthening level of a jewel item: level need, two costs with counts, and three
/// added attribute id/value pairs.
/// </summary>
public class JewelStrength
{
    public int ID;
    public int StrengthLv;
    public int ItemID;
    public int LevelNeed;
    public string StrengthName;
    public int Cost1;
    public int Cost1Num;
    public int Cost2;
    public int Cost2Num;
    public int Add1;
    public int Add1Value;
    public int Add2;
    public int Add2Value;
    public int Add3;
    public int Add3Value;
}
