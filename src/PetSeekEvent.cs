/// <summary>
/// Plain data for a pet seek event: find resources, exp and an IsRare flag.
/// </summary>
public class PetSeekEvent
{
    public int Index;
    public int PetExp;
    public int Type;
    public string Name;
    public string FindBoxResource;
    public int FindFoodResource;
    public string FindMonsterResource;
    public bool IsRare;
}
