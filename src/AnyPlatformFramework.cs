/*
 * Connects the game to AnySDK at startup. Init starts the SDK with the stored keys and login
 * server and records the SDK framework version. It then expands the SDK channel id through
 * DataLoad and maps it to a public channel and an inner channel. The base initialisation runs only
 * after these fields are set. Ids with no matching channel row map to a fixed fallback code.
 */
using UnityEngine;

public class AnyPlatformFramework : PlatformFramework
{
    // AnySDK > 平台中心
    // http://anysdk.com/manage/

    // appKey  参数由AnySDK平台接入后分配
    private readonly string _appKey = "YOUR_APP_KEY";
    // appSecret 参数由AnySDK平台接入后分配
    private readonly string _appSecret = "YOUR_APP_SECRET";
    // privateKey 参数由AnySDK平台接入后分配
    private readonly string _privateKey = "YOUR_PRIVATE_KEY";

    // oauthLoginServer 是调用anysdk.com的登录服务器
    // 游戏开发也可以设置自己的登录服务器
    // 使用anysdk.com的登录服务器可以方便接入某些平台，参考http://docs.anysdk.com/login/faqs
    private readonly string _oauthLoginServer = "http://oauth.anysdk.com/api/OauthLoginDemo/Login.php";



    // ===== 公开 =============================================================
    public AnyPlatformFramework()
    {
    }

    public override void Init()
    {
        anysdk.AnySDK.getInstance().init(_appKey, _appSecret, _privateKey, _oauthLoginServer);

        _sdkVersion = anysdk.AnySDK.getInstance().getFrameworkVersion();

        // The raw SDK channel id is first expanded by DataLoad.GetCompleteChannelId, and both
        // lookups below use the expanded id rather than the raw one.
        string completeChannelId = DataLoad.GetCompleteChannelId(anysdk.AnySDK.getInstance().getChannelId());

        _channel = GetChannel(completeChannelId);
        _innerChannel = GetInnerChannel(completeChannelId);

        // Base initialisation runs only after the version and both channel fields have been
        // filled.
        base.Init();
    }



    // ===== 私有 =============================================================
    private string GetChannel(string channelId)
    {
        AnysdkChannel anysdkChannel = DataLoad.Instance.GetAnysdkChannel(channelId);
        if (null != anysdkChannel)
        {
            return anysdkChannel.Channel;
        }

        // A channel id with no AnysdkChannel row falls back to "BELRENIX", so the result is never
        // null from this branch.
        return "BELRENIX";
    }

    private string GetInnerChannel(string channelId)
    {
        AnysdkChannel anysdkChannel = DataLoad.Instance.GetAnysdkChannel(channelId);
        if (null != anysdkChannel)
        {
            return anysdkChannel.InnerChannel;
        }

        // Uses the same fallback as GetChannel, so an unknown id gives identical channel and inner
        // channel values.
        return "BELRENIX";
    }
}
