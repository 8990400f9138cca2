using UnityEngine;

/// <summary>
/// One row of the role attribute table, keyed by Index. Every stat column is read as float.
/// </summary>
public class RoleAttributeData
{
    public int Index;
    /// <summary> 最大体力 </summary>
    public float MaxHealth;
    /// <summary> 物理攻击力 </summary>
    public float PhysicalAttact;
    /// <summary> 物理防御力 </summary>
    public float PhysicalDefense;
    /// <summary> 魔法攻击力 </summary>
    public float MagicAttack;
    /// <summary> 魔法防御力 </summary>
    public float MagicDefense;
    /// <summary> 暴击率 </summary>
    public float PhyCritHit;
    /// <summary> 魔法暴击率 </summary>
    public float MagCritHit;
    /// <summary> 奥义时的能量值 </summary>
    public float AuyiEnergy;
}
