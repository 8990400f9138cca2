/// <summary>
/// Record of one member's index, impeach flag, offline time and ForceTime.
/// </summary>
public class GuildMemberData
{
    public int MemberIndex;
    public bool CanImpeach;
    public int OffLineTime;
    public int ForceTime;
}
