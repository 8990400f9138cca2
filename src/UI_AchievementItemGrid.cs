using UnityEngine;

/// <summary>
/// 成就
/// </summary>
public class UI_AchievementItemGrid : UI_LoopGrid<UI_AchievementIcon,Achievement>
{
}
