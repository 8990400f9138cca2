/// <summary>
/// NotUse is 0 and None is 1, so an unset value means not usable rather than empty.
/// </summary>
public enum SkillActType
{
    NotUse = 0,     //不可操作
    None = 1,       //空
    Attack = 2,     //普通攻击
    Skill1 = 3,     //主动1
    Skill2 = 4,     //主动2
    Skill3 = 5,     //主动3
    Ultra = 6,      //大招
    Skill4 = 7,     //主动4
    Ultra2 = 8,     //大招二
}
