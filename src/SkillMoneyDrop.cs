/// <summary>
/// One level and cost pair, both set by the constructor.
/// </summary>
public class SkillMoneyDrop
{
    public int level;
    public int cost;

    public SkillMoneyDrop(int level, int cost)
    {
        this.level = level;
        this.cost = cost;
    }
}
