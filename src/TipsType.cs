/// <summary>
/// Tip kinds: None at 0 and a single Reward kind at 1.
/// </summary>
public enum TipsType
{
    None = 0,

    Reward = 1, //奖励
}
