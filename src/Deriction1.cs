/// <summary>
/// Four directions numbered 1 to 4, with None as 0.
/// </summary>
public enum Deriction1
{
    None = 0,

    Up = 1,
    Down = 2,
    Left = 3,
    Right = 4,
}
