/// <summary>
/// Loop grid of skill unlock tips.
/// </summary>
public class UnlockTipsGrid : UI_LoopGrid<UnlockTips, UnlockData>
{
}
