/// <summary>
/// Two kinds, ECTYPE = 1 and ARENA = 2; with no zero member, default(pvp_type) is an unnamed 0.
/// </summary>
public enum pvp_type
{
    ECTYPE = 1,
    ARENA = 2,
}
