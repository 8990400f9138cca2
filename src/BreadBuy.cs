/// <summary>
/// Pairs a times count with a diamonds amount.
/// </summary>
public class BreadBuy
{
    public int Times;
    public int Diamonds;
}
