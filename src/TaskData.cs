/*
 * Task row: refresh flag, kind, navigation, name, description, two request ints, icon and award
 * (id, count) pairs.
 */
using System.Collections.Generic;

public class TaskData
{
    public int Index;
    public bool IsRefresh;
    public int TaskKind;
    public string Navigation;
    public string TaskName;
    public string TaskDes;
    public int SpecialRequest;
    public int TaskRequest;
    public string TaskIcon;
    public List<KeyValuePair<int, int>> AwardList = new List<KeyValuePair<int, int>>();
}
