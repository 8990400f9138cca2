/// <summary>
/// None marks a hit that was not critical.
/// </summary>
public enum CritType
{
    None = 0,

    //物理暴击
    Phy = 1,

    //魔法暴击
    Mag = 2,
}
