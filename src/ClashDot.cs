using System.Collections.Generic;

public class ClashDot
{
    public int Index;
    public string Name;
    public enumClashDotType Type;
    public int ResourcePH;
    public List<int> _listSights = new List<int>();
    public List<int> _listLinks = new List<int>();

    // A march goes only to a dot linked to this one.
    public bool IsCanMarch(int index)
    {
        return _listLinks.Contains(index);
    }
}
