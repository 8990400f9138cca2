/// <summary>
/// Shake kinds numbered 1 to 5, with None as 0.
/// </summary>
public enum ShakeType
{
    None = 0,

    Both = 1,
    Horizon = 2,
    Vertical = 3,
    Follow = 4,
    HorizonLightly = 5,
}
