/*
 * Award row: needed achievement and grade, text, and index/count pairs given.
 */
using System.Collections.Generic;

public class AchievementAward
{
    public int Index;
    public int NeedAchievement;
    public int NeedGrade;
    public string Text;
    public List<AchieventDrop> m_lstAchievementDropAward = new List<AchieventDrop>();
}
