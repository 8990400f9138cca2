/// <summary>
/// Looped grid of award icons filled with AchievementAward entries.
/// </summary>
public class UI_AchievementAwardGrid : UI_LoopGrid<UI_AchievementAwardIcon, AchievementAward>
{
	void Start ()
    {
	}

	void Update ()
    {
	}
}
