/// <summary>
/// Holds the int constant for the COMPLETE_GUIDE extra condition.
/// </summary>
public static class ExtraConditionEnum
{
    public const int COMPLETE_GUIDE = 1;
}
