/// <summary>
/// 天赋升星界面的特技显示容器
/// </summary>
public class UI_AmuletSpecialSkillGrid : UI_LoopGrid<UI_AmuletSpecialIcon, AmuletStrut>
{
    
}
