using clientmsg;

/// <summary>
/// Feature switches that the server can turn on or off. openCode defaults to true and the others to
/// false until the first response arrives.
/// </summary>
public static class PSGameFunctionManager
{
    /// <summary>
    /// 开启广告
    /// </summary>
    public static bool openAd;

    /// <summary>
    /// 开启联系开发组
    /// </summary>
    public static bool openContact;

    /// <summary>
    /// 开启分享按钮
    /// </summary>
    public static bool openShare;

    /// <summary>
    /// 开启推广码
    /// </summary>
    public static bool openCode = true;

    /// <summary>
    /// 处理游戏功能管理返回
    /// </summary>
    /// <param name="msg"></param>
    public static void Process(msgFunctionalManageRes msg)
    {
        // Every flag is overwritten on each response, so the latest message always wins.
        openAd = msg.ad;
        openCode = msg.code;
        openContact = msg.contact;
        openShare = msg.share;
    }
}
