/// <summary>
/// Plain data for a pet definition. Each Pet creates its own CfgHeroAttrInfo instance.
/// </summary>
public class Pet
{
    public int PetId;
    public string Name;
    public PetRankType Rank;
    public string Model;
    public float Scale;
    public float ShowScale;
    public string Head;
    public int SkillId;
    public string Des;
    public CfgHeroAttrInfo cfgHeroAttrInfo = new CfgHeroAttrInfo();
}
