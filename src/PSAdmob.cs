using UnityEngine;

/// <summary>
/// Every ad method is empty, so calls have no effect.
/// </summary>
public class PSAdmob : UnitySingleton<PSAdmob>
{

    public PSAdmob()
    {

    }


    /// <summary>
    /// 加载横幅广告
    /// </summary>
    public void LoadBannerAd()
    {

    }

    /// <summary>
    /// 显示横幅广告
    /// </summary>
    public void ShowBannerAd()
    {

    }

    /// <summary>
    /// 隐藏横幅广告
    /// </summary>
    public void HideBannerAd()
    {
    }

    /// <summary>
    /// 加载插页广告
    /// </summary>
    public void LoadInterstitialAd()
    {

    }

    /// <summary>
    /// 显示插页广告
    /// </summary>
    public void ShowInterstitialAd()
    {
    }

    /// <summary>
    /// 显示分享功能
    /// </summary>
    public void ShowShareFunction(bool value)
    {
        // Whatever value is passed, share is always turned off.
        ActivityData._ShareFunction = ActivityData._ShareType.None;
    }

    /// <summary>
    /// 销毁插页广告
    /// </summary>
    public void DestroyInterstitialAd()
    {
    }

}
