/// <summary>
/// Values are matched by number.
/// </summary>
public enum PurchaseType
{
    None = 0,

    //神秘商店
    Bread = 1,

    //点金手
    Gold = 2,

    //终极商店
    Diamond = 3,
}
