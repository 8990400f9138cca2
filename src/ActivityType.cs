/// <summary>
/// Activity kinds, numbered from zero in declared order: EXP, then share.
/// </summary>
public enum ActivityType
{
    EXP,
    share,
}
