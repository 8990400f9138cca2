/// <summary>
/// Record of one text keyed by Id, with an IsShowGirl flag.
/// </summary>
public class LevelUpText
{
    public int Id;
    public string Text;
    public bool IsShowGirl;
}
