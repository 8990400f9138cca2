/// <summary>
/// None is 0, meaning no split rule.
/// </summary>
public enum TargetSplitType
{
    None = 0,

    Normal = 1,     //完整伤害
    Share = 2,      //均分伤害
}
