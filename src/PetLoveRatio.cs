public class PetLoveRatio
{
    public int Type;
    public int Love;
    public int SpeicialValue;
}
