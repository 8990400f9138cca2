/// <summary>
/// Record holding the text of one tip.
/// </summary>
public class LoadingTip
{
    public string Text;
}
