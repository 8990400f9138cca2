/// <summary>
/// Record pairing one text with a MinLevel and MaxLevel bound.
/// </summary>
public class GuideText
{
    public int MinLevel;
    public int MaxLevel;
    public string Text;
}
