/// <summary>
/// Formula kinds in three numbered bands: 1 to 7 with 4 and 5 unused, 11 to 18, and 21 alone.
/// </summary>
public enum FormulaType
{
    None = 0,
    Phy = 1,
    Mag = 2,
    Cure = 3,
    MpAdd = 6,
    MpSub = 7,

    PhyUnDef = 11,
    MagUnDef = 12,
    PhyMaxHp = 13,
    MagMaxHp = 14,
    PhyCurHp = 15,
    MagCurHp = 16,
    CureMaxHp = 17,
    CureSubHp = 18,

    MaxPhyMag = 21,
}
