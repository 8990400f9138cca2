/// <summary>
/// Values have gaps; keep each number as it is.
/// </summary>
public enum SkillType
{
    Normal = 0, //普通技能
    Passivity = 3, //被动技能
    AllJob = 4, //全体职业技能
    ClearBuff = 5, //驱散增益效果
    ClearDebuff = 6, //驱散减益效果
    Halo = 11, //光环
    BattleBuff = 13, //战棋属性技能
    Summon = 15, //召唤
    Multi = 17, //多次攻击（暂时没用）
	Guard = 18, //守护
    Flee = 19, //逃跑

    Chain = 20, //连锁技能
    Switch = 21, //相位切换技能
    Flew = 22, //冲锋
    Backed = 23, //回退
    Charge = 24, //蓄力技能
    MultiFlew = 25, //多点冲锋
    MultiBacked = 26, //多点回退
}
