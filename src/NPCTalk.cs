/// <summary>
/// Plain data for one talk entry: speaker head, title, content, timing and pause flags, and an int
/// Next.
/// </summary>
public class NPCTalk
{
    public int Index;
    public int EctypeID;
    public bool IsStart;
    public bool IsPause;
    public int BattleIndex;
    public bool IsBattleEnd;
    public bool IsGameTime;
    public float ShowTime;
    public int Position;
    public bool IsMoster;
    public string Head;
    public string Title;
    public string Content;
    public int Next;
    public int EventId;
}
