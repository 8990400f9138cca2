/// <summary>
/// Plain data for one pet level: title, exp, congratulation text and model.
/// </summary>
public class PetLevelup
{
    public int Level;
    public string Title;
    public int Exp;
    public string Congratulation;
    public string model;
}
