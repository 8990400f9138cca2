/// <summary>
/// Buff categories with non-contiguous values. 6, 9 to 15, 17, 19 and 26 have no member, so casting
/// those numbers gives unnamed values.
/// </summary>
public enum BuffType
{
    Attribute = 0,
    Dizzy = 1,
    Silence = 2,
    Disarm = 3,
    Invisible = 4,
    Invincible = 5,
    ShieldNum = 7,
    ShieldValue = 8,
    Dot = 16,
    Glamour = 18,
    PhyShieldNum = 20,
    PhyShieldValue = 21,
    MagShieldNum = 22,
    MagShieldValue = 23,
    ImmuneDizzy = 24,
    ImmuneSilence = 25,
    Frozen = 27,
    UnSelect = 28,
    Shape = 29,
    BeDamageAddHpSink = 30,
    Revive = 31,
}
