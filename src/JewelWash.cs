/// <summary>
/// Record of one wash row for an attribute: WashMax, three diamond tiers that each have a charge
/// need, a total minimum, a value and an item id, and the gold and per-tier diamond costs as
/// ItemDrop pairs.
/// </summary>
public class JewelWash
{
    public int WashQueue;
    public int Attr;
    public float WashMax;
    public int DiamondChargeNeed1;
    public int DiamondChargeNeed2;
    public int DiamondChargeNeed3;
    public int AttType;
    public int DiamondTotalMin1;
    public int DiamondTotalMin2;
    public int DiamondTotalMin3;
    public int Value1;
    public int Value2;
    public int Value3;
    public int ItemID1;
    public int ItemID2;
    public int ItemID3;
    public ItemDrop GoldCost;
    public ItemDrop Diamond1Cost;
    public ItemDrop Diamond2Cost;
    public ItemDrop Diamond3Cost;
}
