/// <summary>
/// Floating text kinds numbered 1 to 25. Most are attribute add and sub pairs; MaxHpAdd 9 and
/// DodgeAdd 12 have no sub partner, 17 to 23 stand alone, and 24 and 25 pair MP add and sub.
/// </summary>
public enum ShowTextType
{
    None = 0,

    PhyAtkAdd = 1,
    PhyAtkSub = 2,
    
    MagAtkAdd = 3,
    MagAtkSub = 4,

    PhyDefAdd = 5,
    PhyDefSub = 6,

    MagDefAdd = 7,
    MagDefSub = 8,

    MaxHpAdd = 9,

    HitRatioSub = 10,
    BeCureRatioSub = 11,

    DodgeAdd = 12,

    AtkSpeedAdd = 13,
    AtkSpeedSub = 14,

    CureRatioAdd = 15,
    CureRatioSub = 16,

    Miss = 17,
    KillAddMp = 18,
    Dizzy = 19,
    Silence = 20,
    Immune = 21,
    Clear = 22,
    Block = 23, //格挡

    MpAdd = 24, //rage add
    MpSub = 25, //rage sub
}
