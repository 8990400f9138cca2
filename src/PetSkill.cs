/// <summary>
/// Plain data for a pet skill: id, type, texts and icon.
/// </summary>
public class PetSkill
{
    public int SkillId;
    public int Type;
    public string SkillName;
    public string SkillDes;
    public string SkillLearnTip;
    public string Icon;
}
