/// <summary>
/// Drop kinds, with explicit numbers from 1 to 5.
/// </summary>
public enum DropType
{
    DropType_Resource = 1,
    DropType_Fragment = 2,
    DropType_Egg = 3,
    DropType_Shop = 4,
    DropType_Fragment2 = 5,
}
