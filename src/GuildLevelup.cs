/// <summary>
/// Record of one guild level row: member cap, level-up need, sign rewards, awards and text.
/// </summary>
public class GuildLevelup
{
    public int Level;
    public int Member;
    public int LevelUpNeed;
    public int SignContribute;
    public int SignActivity;
    public int AwardNum;
    public int VPNumber;
    public string LevelText;
}
