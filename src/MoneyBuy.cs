/// <summary>
/// Plain data pairing a count of times with a diamond amount.
/// </summary>
public class MoneyBuy
{
    public int Times;
    public int Diamonds;
}
