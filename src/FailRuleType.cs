/// <summary>
/// Two enums. FailRuleGroupType has three groups and FailRuleType has nine rule kinds numbered 1 to
/// 9; both use 0 for None.
/// </summary>
public enum FailRuleGroupType
{
    None = 0,
    Equipe = 1,
    Hero = 2,
    Player = 3,
}

public enum FailRuleType
{
    None = 0,
    EquipeStrenth = 1,
    EquipeCollection = 2,
    SetCollection = 3,
    EquipEnchant = 4,
    SkillLearn = 5,
    TalentSet = 6,
    HeroGacha = 7,
    HeroStar = 8,
    FingerOperate = 9,
}
