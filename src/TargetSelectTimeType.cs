/// <summary>
/// Members are numbered from 0 in written order.
/// </summary>
public enum TargetSelectTimeType
{
    EnterAttack, //进入攻击状态
    EnterDamage, //进入伤害状态
    UnBreakDamage, //完整的伤害状态
    UnBreakSkill, //进入的技能最先结算
    MultiDamage,  //多次伤害
    MultiAttack,   //多次攻击
}
