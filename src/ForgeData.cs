/// <summary>
/// One forge ingredient: item id, amount and a main-item flag.
/// </summary>
public class ForgeData
{
    public int ItemID;
    public int ItemNum;
    public bool MainItem;
}
