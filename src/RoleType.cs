/// <summary>
/// 角色类型
/// </summary>
public enum RoleType
{
    /// <summary>
    /// PSRoleUIControl relies on Leader, Retinue, BossGold and BossSilver for slot and health bar
    /// choice.
    /// </summary>
    Leader = 0,
    Retinue = 1,
    Monster = 2,
    BossNormal = 3,
    SummonPlayer = 4,
    SummonMonster = 5,
    Helper = 6, //助战
    BossGold = 7, //金血Boss
    BossSilver = 8, //银血Boss 
    Master = 9,
    Owner = 10,
}
