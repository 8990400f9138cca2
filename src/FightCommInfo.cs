/// <summary>
/// 战斗角色公共信息
/// </summary>
public class FightCommInfo
{
    /// <summary>
    /// An instance field rather than a const, so each instance starts at 1000 and can be changed.
    /// </summary>
    public int MAX_MP = 1000;
    public int id;
    public int jobId;
    public int level;
    public int seq;
    public int curHp;
    public int maxHp;
    public int curMp;
    public int beHitPer;
    public RoleType roleType;
}
