// the achievement types that AchievementData.EnableAchieve checks against the heroes and masters
public enum ChievementConditionType
{
    HeroMasterCount = 1,
    HeroMaxMasterTotalLevel = 3,
    HeroMasterCountTotalLevel = 16,
    HeroMaxMasterLevel = 17,
}
