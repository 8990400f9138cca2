/// <summary>
/// Plain data of four ints, including Type, Hungry and HourlyAttenuation.
/// </summary>
public class PetHungryRatio
{
    public int Type;
    public int Hungry;
    public int SpeicialValue;
    public int HourlyAttenuation;
}
