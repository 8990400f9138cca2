/*
 * Achievement row: display text, icon name, grading numbers, a shown flag and a list of index and
 * count pairs.
 */
using System.Collections.Generic;

public class Achievement
{
    public int Index;
    public string Name;
    public string Des;
    public string IconName;
    public int Quality;
    public int Type;
    public int Team;
    public int NextIndex;
    public int Grade;
    public int Fraction;
    public bool isShow;
    public List<AchieventDrop> m_lstAchievementRequest = new List<AchieventDrop>();
}
