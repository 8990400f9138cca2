/*
 * Creates each platform service on first access and caches it in a static field. The mobile
 * implementation is chosen on Android or iOS, and a local one on every other platform. Framework
 * and Analytics are plain objects. User and Pay are components on their own GameObjects, marked
 * DontDestroyOnLoad so they survive scene loads. Each service's Init runs once, right after
 * creation. Share is always EmptyPlatformShare and is never given an Init call.
 */
using UnityEngine;

// On a phone the AnySDK services; elsewhere the local ones, with sign-in through the login scene.
public static class PlatformFactory
{
    static PlatformFramework s_Framework;
    static PlatformUser s_User;
    static PlatformShare s_Share;
    static PlatformAnalytics s_Analytics;
    static PlatformPay s_Pay;

    static bool Mobile
    {
        get { return Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer; }
    }

    public static PlatformFramework Framework
    {
        get
        {
            if (s_Framework == null)
            {
                s_Framework = Mobile ? (PlatformFramework)new AnyPlatformFramework() : new EmptyPlatformFramework();
                s_Framework.Init();
            }
            return s_Framework;
        }
    }

    public static PlatformUser User
    {
        get
        {
            if (s_User == null)
            {
                GameObject go = new GameObject("PlatformUser");
                Object.DontDestroyOnLoad(go);
                // The cast gives both branches of the conditional the common PlatformUser type.
                s_User = Mobile ? (PlatformUser)go.AddComponent<AnyPlatformUser>() : go.AddComponent<BelrenixPlatformUser>();
                s_User.Init();
            }
            return s_User;
        }
    }

    public static PlatformShare Share
    {
        get { return s_Share ?? (s_Share = new EmptyPlatformShare()); }
    }

    public static PlatformPay Pay
    {
        get
        {
            if (s_Pay == null)
            {
                GameObject go = new GameObject("PlatformPay");
                Object.DontDestroyOnLoad(go);
                s_Pay = Mobile ? (PlatformPay)go.AddComponent<AnyPlatformPay>() : go.AddComponent<EmptyPlatformPay>();
                s_Pay.Init();
            }
            return s_Pay;
        }
    }

    public static PlatformAnalytics Analytics
    {
        get
        {
            if (s_Analytics == null)
            {
                s_Analytics = Mobile ? (PlatformAnalytics)new AnyPlatformAnalytics() : new EmptyPlatformAnalytics();
                s_Analytics.Init();
            }
            return s_Analytics;
        }
    }
}
