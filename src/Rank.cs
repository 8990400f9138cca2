/// <summary>
/// Row with an index, a display name and a refresh type number.
/// </summary>
public class Rank
{
    public int index;
    public string Name;
    public int RefreshType;
}
