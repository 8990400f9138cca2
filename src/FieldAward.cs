/// <summary>
/// Plain record of an award's index, name, icon and quality.
/// </summary>
public class FieldAward
{
    public int Index;
    public string Name;
    public string Icon;
    public int Quality;
}
