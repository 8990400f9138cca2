/// <summary>
/// Siege row: name, boss description, ectype and monster ids, entry limit and the two crazy damage
/// percentages.
/// </summary>
public class SiegeType
{
    public int Index;
    public string Name;
    public string BossDes;
    public int EctypeId;
    public int MonsterId;
    public int EnterLimit;
    public int CrazyBossAddDamagePercent;
    public int CrazyPlayerAddDamagePercent;
}
