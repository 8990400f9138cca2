// Achievement types (the Type column of the achievement table, as AchievementData checks them).
public enum enumAchievementID
{
    Hero = 1,
    QiYuHero = 3,
    HeroGrowth = 13,
    lgzb = 15,
    vip = 18,
    lspgf = 19,
    WarPrecious = 22,
    Roadway = 26,
    DailyCheck = 27,
    YunYing = 30,
    HighGrade = 31,
    ChengWei = 33,
    FuckDown = 34,
}
