/// <summary>
/// Pair of an item id and a count, filled by the constructor.
/// </summary>
public class ItemDrop
{
    public int ItemID;
    public int ItemNum;

    public ItemDrop(int itemid, int itemnum)
    {
        ItemID = itemid;
        ItemNum = itemnum;
    }
}
