/// <summary>
/// Pairs an index with a count, as used in achievement lists.
/// </summary>
public class AchieventDrop
{
    public int Index;
    public int Num;

    public AchieventDrop(int index, int num)
    {
        Index = index;
        Num = num;
    }
}
