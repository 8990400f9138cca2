// Rows of the role attribute table (its Index) that weight each base stat.
public enum ROLE_PROFESSION
{
    RP_WARRIOR = 1,
    RP_WIZARD,
    RP_SHAMAN,
    RP_HUNTER,
    RP_SHORTARCHER,
}
