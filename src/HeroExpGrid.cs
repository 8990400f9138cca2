/// <summary>
/// Loop grid of item icons bound to CItem data, with no behaviour of its own.
/// </summary>
public class HeroExpGrid : UI_LoopGrid<ItemIcon, CItem>
{
    public HeroExpGrid()
    {
    }
}
