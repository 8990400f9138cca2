/// <summary>
/// Holds a gacha type's currency, price, daily limit and cooldown.
/// </summary>
public class Gacha
{
    public GachaType GachaType;
    public int CurrencyKind;
    public int LotteryPrice;
    public int EveryDayLimit;
    public int CDSeconds;
}
