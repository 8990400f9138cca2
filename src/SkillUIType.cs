/// <summary>
/// Members are numbered from 0 in written order.
/// </summary>
public enum SkillUIType
{
    Normal,      //普通攻击 
    Active,      //主动技能
    Ultra,       //大招
    Passivity,   //被动技能
    SwitchJob,   //换职业技能
}
