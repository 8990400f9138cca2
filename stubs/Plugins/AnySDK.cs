// Stand-in for the AnySDK sign-in, billing and analytics services (namespace anysdk); billing answers unpaid.
using System.Collections.Generic;
using System.Text.Json;
using UnityEngine;

public enum AnysdkUserCode
{
    INIT_SUCCED, INIT_FAIL, LOGIN_SUCCED, LOGIN_NETWORK_ERROR, LOGIN_NO_NEED_TO_LOGIN, LOGIN_FAIL, LOGOUT_SUCCED, LOGOUT_FAIL,
    PLATFORM_ENTER, PLATFORM_BACK, PAUSE_PAGE, EXIT_PAGE, ANTIADDICTION_QUERY, REALNAME_REGISTER, ACCOUNT_SWITCH_SUCCED, ACCOUNT_SWITCH_FAIL
}

public enum AnysdkIapCode
{
    PAY_SUCCED, PAY_NETWORK_ERROR, PAY_PAYMENT_ERROR, PAY_OTHERR_ERROR, PAY_USER_CANCEL, PAY_NOW_PAYING
}

public enum AnysdkToolbarPlace
{
    TOOLBAR_BOTTOM_LEFT
}

namespace anysdk
{
    public class AnySDK
    {
        static readonly AnySDK _instance = new AnySDK();
        public static AnySDK getInstance() => _instance;

        internal bool inited;

        /// <summary>
        /// The four keys are ignored and nothing is contacted; init only sets the flag that
        /// setListener checks, where the SDK would start its channel services with them.
        /// </summary>
        public void init(string appKey, string appSecret, string privateKey, string oauthLoginServer) => inited = true;
        public string getFrameworkVersion() => "stand-in";
        /// <summary>
        /// A fixed channel id for every build, where the SDK reports the channel of the installed
        /// package.
        /// </summary>
        public string getChannelId() => "000000";
    }

    public class AnySDKParam
    {
        public AnySDKParam(int value) { }
        public AnySDKParam(Dictionary<string, string> value) { }
    }

    public static class AnySDKUtil
    {
        // Results travel as a flat JSON object of strings, e.g. {"code":"2","msg":""}.
        public static Dictionary<string, string> stringToDictionary(string msg) => JsonSerializer.Deserialize<Dictionary<string, string>>(msg);

        internal static void Send(MonoBehaviour listener, string method, int code, string msg)
        {
            if (listener != null)
            {
                // The listener's method runs at once, inside the call that caused it (setListener,
                // login, payForProduct), where the SDK's results arrive later through Unity's
                // message system.
                listener.gameObject.SendMessage(method, JsonSerializer.Serialize(new Dictionary<string, string> { ["code"] = code.ToString(), ["msg"] = msg }));
            }
        }
    }

    // Sign-in: the SDK is ready once initialised, and login always succeeds as one local user; no optional functions.
    public class AnySDKUser
    {
        static readonly AnySDKUser _instance = new AnySDKUser();
        public static AnySDKUser getInstance() => _instance;

        MonoBehaviour _listener;
        string _method;
        string _userId = "";

        public void setListener(MonoBehaviour listener, string method)
        {
            _listener = listener;
            _method = method;
            if (AnySDK.getInstance().inited)
            {
                AnySDKUtil.Send(_listener, _method, (int)AnysdkUserCode.INIT_SUCCED, "");
            }
        }

        /// <summary>
        /// No optional function is ever reported as supported, and the call below does nothing for
        /// any name.
        /// </summary>
        public bool isFunctionSupported(string functionName) => false;
        public void callFuncWithParam(string functionName, AnySDKParam param = null) { }

        public void login()
        {
            _userId = "anysdk_user";
            AnySDKUtil.Send(_listener, _method, (int)AnysdkUserCode.LOGIN_SUCCED, "login success");
        }

        public string getUserID() => _userId;
    }

    // Billing: no payment is taken, so every order reports PAY_PAYMENT_ERROR unless a test sets TestPaySucceeds.
    public class AnySDKIAP
    {
        static readonly AnySDKIAP _instance = new AnySDKIAP();
        public static AnySDKIAP getInstance() => _instance;

        public static bool TestPaySucceeds;

        MonoBehaviour _listener;
        string _method;
        int _orders;

        public void setListener(MonoBehaviour listener, string method)
        {
            _listener = listener;
            _method = method;
        }

        public List<string> getPluginId() => new List<string> { "stand-in" };

        public void payForProduct(Dictionary<string, string> info, string pluginId)
        {
            _orders++;
            if (TestPaySucceeds)
            {
                AnySDKUtil.Send(_listener, _method, (int)AnysdkIapCode.PAY_SUCCED, "test payment");
            }
            else
            {
                AnySDKUtil.Send(_listener, _method, (int)AnysdkIapCode.PAY_PAYMENT_ERROR, "not paid");
            }
        }

        public string getOrderId(string pluginId) => "order" + _orders;
        public void resetPayState() { }
    }

    public class AnySDKAnalytics
    {
        static readonly AnySDKAnalytics _instance = new AnySDKAnalytics();
        public static AnySDKAnalytics getInstance() => _instance;

        public void startSession() { }
        public void stopSession() { }
        public void logEvent(string eventId, Dictionary<string, string> paramMap) => Debug.Log("AnySDKAnalytics " + eventId);
        public void callFuncWithParam(string functionName, AnySDKParam param) => Debug.Log("AnySDKAnalytics " + functionName);
    }
}
