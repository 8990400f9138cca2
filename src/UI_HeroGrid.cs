/// <summary>
/// 英雄图标网格
/// </summary>
public class UI_HeroGrid : UI_LoopGrid<HeroHeadIcon, int>
{
}
