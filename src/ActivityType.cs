public enum ActivityType
{
    EXP,
}
