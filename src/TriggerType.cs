/// <summary>
/// Values are matched by number.
/// </summary>
public enum TriggerType
{
    None = 0,

    StatusId = 1,           //施加的buff为推倒列表中的统一buff的时候被触发
    StatusType = 2,         //施加Buff的分类时被触发
    Attribute = 3,          //当施加 | 击杀 | 暴击的时候触发
    Kill = 4,
    Crit = 5,
    StatusIdSingle = 6,     //计算目标为自身的时候被触发
    StatusTypeSingle = 7,   //计算
    StatusAttribute = 8,    //计算
    StatusAttributeSingle = 9,
    HasDamage = 10,         //造成伤害被触发
    HasPhyDamage = 11,      //造成物理伤害被触发
    HasMagDamage = 12,      //造成魔法伤害被触发
    RoleState = 13,         //角色状态触发      
    PhyCrit = 14,           //物理暴击
    MagCrit = 15,           //魔法暴击
}
