/// <summary>
/// Plain data: an index, a pet exp amount and a text.
/// </summary>
public class PetTouchEvent
{
    public int Index;
    public int PetExp;
    public string Text;
}
