/// <summary>
/// 技能伤害结果
/// </summary>
public class DamageInfo
{
    /// <summary>
    /// By default isValid and isHit are true, every other flag is false and damageValue is 0.
    /// </summary>
    public bool isValid = true;
    public bool isHit = true;
    public bool isMiss;
    public bool isCrit;
    public bool isBlock;
    public bool isKill;
    public bool hasDamage;
    public bool hasPhyDamage;
    public bool hasMagDamage;
    public int damageValue;
}
