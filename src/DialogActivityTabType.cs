// UI_Activity's mode: 1 the normal activity list, 2 VIP, 3 the new activities
public enum DialogActivityTabType
{
    DOUBLE_ACTIVITY = 1,
}
