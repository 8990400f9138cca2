/*
 * Activity row: type and its name, start text, start and end times kept as strings, a reach
 * condition, five award and number pairs, and a list of reward pairs.
 */
using System.Collections.Generic;

public class Activity
{
    public int Index;
    public int Type;
    public string m_TypeName;
    public string StartText;
    public string StartTime;
    public string EndTime;
    public string StartContent;
    public int ReachCondition;
    public int Award1;
    public int Number1;
    public int Award2;
    public int Number2;
    public int Award3;
    public int Number3;
    public int Award4;
    public int Number4;
    public int Award5;
    public int Number5;
    public List<KeyValuePair<int, int>> ListRewards = new List<KeyValuePair<int, int>>();
}
