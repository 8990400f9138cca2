/// <summary>
/// Blocked player entry: a name with head and head frame numbers.
/// </summary>
public class BlackListInfo
{
    public string Name = string.Empty;
    public int Head;
    public int HeadFrame;

    public BlackListInfo(string name, int head, int headFrame)
    {
        Name = name;
        Head = head;
        HeadFrame = headFrame;
    }
}
