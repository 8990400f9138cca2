/// <summary>
/// Forwards game analytics events to the AnySDK analytics singleton as one implementation of the
/// PlatformAnalytics hooks. Simple milestones go through logEvent with an event name and either
/// null or a string dictionary. Purchases, level progress and account details go through
/// callFuncWithParam, wrapped in an AnySDKParam. The only state is a flag that keeps session start
/// and stop calls paired, plus a PlayerPrefs key that limits the channel report to one send while
/// that key exists.
/// </summary>
public class AnyPlatformAnalytics : PlatformAnalytics
{
    /// <summary>
    /// True between a StartSession and the next StopSession, so repeated starts or stops are
    /// ignored and the SDK never receives two of the same call in a row.
    /// </summary>
    private bool _enterSession;
    public override void Init()
    {
    }

    public override void StartSession()
    {
        if (_enterSession)
            return;
        _enterSession = true;
        anysdk.AnySDKAnalytics.getInstance().startSession();
    }

    public override void StopSession()
    {
        if (!_enterSession)
            return;

        _enterSession = false;
        anysdk.AnySDKAnalytics.getInstance().stopSession();
    }

    public override void Register()
    {
        anysdk.AnySDKAnalytics.getInstance().logEvent("Register", null);
    }

    public override void CreateRole()
    {
        anysdk.AnySDKAnalytics.getInstance().logEvent("CreateRole", null);
    }

    public override void SetUid(string uid)
    {
    }

    public override void LevelUp(int level)
    {
        System.Collections.Generic.Dictionary<string, string> dict = new System.Collections.Generic.Dictionary<string, string>();
        dict["Level"] = level.ToString();
        anysdk.AnySDKAnalytics.getInstance().logEvent("LevelUp", dict);
    }

    public override void Purchase(string productId)
    {
        // An unknown product id yields no Pay record, and in that case nothing is reported.
        Pay pay = CsharpSingleton<DataLoad>.Instance.GetPayFromProductID(productId);
        if (pay == null)
        {
            return;
        }
        System.Collections.Generic.Dictionary<string, string> dict = new System.Collections.Generic.Dictionary<string, string>();
        dict["Order_Id"] = pay.ProductID;
        dict["Product_Name"] = pay.ProductName;
        // Money is divided by 100 before it is reported, so a Money of 600 is sent as "6"; the
        // currency is always reported as CNY.
        dict["Currency_Amount"] = (pay.Money/100).ToString();
        dict["Currency_Type"] = "CNY";
        dict["Payment_Type"] = "Default";
        // Diamond is the in-game currency granted by this Pay entry, sent alongside the real-money
        // amount.
        dict["Virtual_Currency_Amount"] = pay.Diamond.ToString();
        var param = new anysdk.AnySDKParam(dict);
        anysdk.AnySDKAnalytics.getInstance().callFuncWithParam("onChargeOnlySuccess", param);
    }

    public override void FirstOpenProfession()
    {
        anysdk.AnySDKAnalytics.getInstance().logEvent("FirstOpenProfession", null);
    }

    public override void FirstDiamondTenRaffle()
    {
        anysdk.AnySDKAnalytics.getInstance().logEvent("FirstDiamondTenRaffle", null);
    }

    public override void StartLevel(int ectypeId)
    {
        System.Collections.Generic.Dictionary<string, string> dict = new System.Collections.Generic.Dictionary<string, string>();
        dict["Level_Id"] = ectypeId.ToString();
        dict["Seq_Num"] = ectypeId.ToString();
        var param = new anysdk.AnySDKParam(dict);
        anysdk.AnySDKAnalytics.getInstance().callFuncWithParam("startLevel", param);
    }

    public override void FinishLevel(int ectypeId)
    {
        // Unlike startLevel and failLevel, finishLevel receives the bare id in the AnySDKParam
        // rather than a dictionary.
        var param = new anysdk.AnySDKParam(ectypeId);
        anysdk.AnySDKAnalytics.getInstance().callFuncWithParam("finishLevel", param);
    }

    public override void FailLevel(int ectypeId)
    {
        System.Collections.Generic.Dictionary<string, string> dict = new System.Collections.Generic.Dictionary<string, string>();
        dict["Level_Id"] = ectypeId.ToString();
        dict["Fail_Reason"] = ectypeId.ToString();
        var param = new anysdk.AnySDKParam(dict);
        anysdk.AnySDKAnalytics.getInstance().callFuncWithParam("failLevel", param);
    }

    public override void SubmitAccount()
    {
        System.Collections.Generic.Dictionary<string, string> dict = new System.Collections.Generic.Dictionary<string, string>();
        // Only the role id, name, level and server id come from game state; account type, age,
        // operate and gender are fixed values sent on every call.
        dict["Account_Id"] = PlayerData.Instance.RoleID.ToString();
        dict["Account_Name"] = PlayerData.Instance.Name;
        dict["Account_Type"] = System.Convert.ToString(1);
        dict["Account_Level"] = PlayerData.Instance.Level.ToString();
        dict["Account_Age"] = "18";
        dict["Account_Operate"] = System.Convert.ToString(0);
        dict["Account_Gender"] = System.Convert.ToString(2);
        dict["Server_Id"] = CsharpSingleton<LoginData>.Instance.ServerID.ToString();
        var param = new anysdk.AnySDKParam(dict);
        anysdk.AnySDKAnalytics.getInstance().callFuncWithParam("setAccount", param);
    }

    public override void SubmitChannel()
    {
        // The PlayerPrefs key records that the channel was already reported; once it exists, later
        // calls send nothing.
        string key = "AnyPlatformAnalyticsSubmitChannel";
        if (!UnityEngine.PlayerPrefs.HasKey(key))
        {
            System.Collections.Generic.Dictionary<string, string> dict = new System.Collections.Generic.Dictionary<string, string>();
            dict["Channel"] = PlatformFactory.Framework.Channel;
            anysdk.AnySDKAnalytics.getInstance().logEvent("ChannelInfo", dict);
            // The key is written only after logEvent, so the flag is set only once the event call
            // has run.
            UnityEngine.PlayerPrefs.SetInt(key, 1);
        }
    }
}
