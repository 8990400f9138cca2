/// <summary>
/// Two enums of numeric codes. AIType has None plus fourteen AI kinds numbered 1 to 14.
/// AITriggerType has None plus five trigger kinds numbered 1 to 5.
/// </summary>
public enum AIType
{
    None = 0,
    Interval = 1,
    HpPercent = 2,
    Moment = 3,
    HpInterval = 4,
    MultiTime = 5,
    MultiHpPercent = 6,
    BeDamage = 7,
    DropHp = 8,
    MultiDropHp = 9,
    Death = 10,
    BeCrit = 11,
    BePhyCrit = 12,
    BeMagCrit = 13,
    Dodge = 14,
};

public enum AITriggerType
{
    None = 0,
    Time = 1,
    Hp = 2,
    BeDamage = 3,
    Death = 4,
    Dodge = 5,
};
