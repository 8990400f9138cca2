public class SkillMoneyDrop
{
    public int level;
    public int cost;

    public SkillMoneyDrop(int level, int cost)
    {
        level = level;
        cost = cost;
    }
}
