using clientmsg;

/// <summary>
/// What every player carries: the character info the server sends.
/// </summary>
public class CRole
{
    public int RoleID;
    public string Name = string.Empty;
    public int Head;
    public int HeadFrame;
    public int Level;
    public int Vip;
    public int VipExp;
    public enumCampType Camp;

    public void InitCharInfo(CharInfo info)
    {
        RoleID = (int)info.charid;
        Name = info.name;
        Head = (int)info.head;
        HeadFrame = (int)info.headframe;
        Level = (int)info.level;
        Vip = (int)info.vip;
        VipExp = (int)info.vipexp;
        Camp = info.camp;
    }
}
