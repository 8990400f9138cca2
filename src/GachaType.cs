/// <summary>
/// Gacha kinds 1 to 4, pairing Money and Diamond each with a 10 variant; None is 0.
/// </summary>
public enum GachaType
{
    None = 0,

    Money = 1,
    Money10 = 2,
    Diamond = 3,
    Diamond10 = 4,
}
