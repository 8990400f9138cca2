/// <summary>
/// Pet ranks Green, Blue and Purple numbered 1 to 3, with None at 0.
/// </summary>
public enum PetRankType
{
    None = 0,
    Green = 1,
    Blue = 2,
    Purple = 3,
}
