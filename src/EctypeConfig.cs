/// <summary>
/// Holds the constant -1, named as the invalid Ectype id.
/// </summary>
public static class EctypeConfig
{
    public const int ECTYPE_INVALID = -1;
}
