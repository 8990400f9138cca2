/// <summary>
/// Holds a single named action type constant, whose value is 1.
/// </summary>
public static class ACTIONTYPE_SHOW
{
    public const int ACTIONTYPE_SHOW_WIN = 1;
}
