/// <summary>
/// Achievement kinds, each with an explicit, non-consecutive number.
/// </summary>
public enum EnumAchievement
{
    First_Pass_Ectype = 7,
    ActionCost = 23,
    Finish_Hero_Team_Ectype = 24,
    Solo_Hardship_Ectype = 25,
    Master_Pass_Ectype = 32,
}
