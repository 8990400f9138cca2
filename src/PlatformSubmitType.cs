/// <summary>
/// Platform submit kinds numbered 1 to 4, with None at 0.
/// </summary>
public enum PlatformSubmitType
{
    None = 0,
    EnterGame = 1,
    CreateRole = 2,
    LevelUp = 3,
    Exit = 4,
}
