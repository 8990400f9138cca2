using clientmsg;

public static class ClientmsgExtensions
{
    // a fight record the client can build a player from
    public static bool Valid(this toUserPVPFightData data)
    {
        return data != null && data.charinfo != null && data.pro_info != null;
    }
}
