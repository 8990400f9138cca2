/// <summary>
/// Attack categories numbered 0 to 8. Common is an alias with Normal's value 0, so the two compare
/// equal.
/// </summary>
public enum AttackType
{
    Normal = 0,
    Skill = 1,
    Ultra = 2,
    Born = 3,
    Talent = 4,
    Correlate = 5,
    Boss = 6,
    ForceAI = 7,
    Begin = 8,
    Common = Normal,
}
