/// <summary>
/// Channel settings row: ids, plus flags for the announcement, pay statistics and pay options.
/// </summary>
public class AnysdkChannel
{
    public string ChannelId;
    public string Channel;
    public string InnerChannel;
    public bool IsShowAnnouncement;
    public bool IsStatisticsPay;
    public bool CanResetPayState;
    public bool OnlyEnglishPay;
}
