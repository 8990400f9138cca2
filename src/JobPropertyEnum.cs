// hero job Type (job table)
public enum JobPropertyEnum
{
    /// <summary>
    /// Numbering starts at 1 and each later member counts up by one, so Ship is 10.
    /// </summary>
    JobPropertyEnum_Warrior = 1,
    JobPropertyEnum_Wizard,
    JobPropertyEnum_MU,
    JobPropertyEnum_Dress,
    JobPropertyEnum_Theif,
    JobPropertyEnum_Shaman,
    JobPropertyEnum_Hunter,
    JobPropertyEnum_Warlock,
    JobPropertyEnum_Angle,
    JobPropertyEnum_Ship,
}
