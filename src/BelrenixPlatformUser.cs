/*
 * Provides PlatformUser without any external SDK. Initialisation is simulated, login is handed to
 * the Login component in the current scene, and logout and exit are handled in-game. Most platform
 * features are empty. The callbacks only update the shared _isInit, _isLogined and _loginTime
 * state and raise the base events.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using clientmsg;

public class BelrenixPlatformUser : PlatformUser
{
    public BelrenixPlatformUser()
    {
    }

    // ===== 属性 =============================================================
    public override string MosaicUid
    {
        // Uid joined to a fixed suffix by two underscores, e.g. uid 42 gives "42__BELRENIX".
        get { return string.Format("{0}__{1}", _uid, "BELRENIX"); }
    }

    public override enumAccountType AccountType
    {
        get { return enumAccountType.enumAccountType_IOSorSelf; }
    }



    // ===== 公开 =============================================================
    public override void Init()
    {
        // 测试环境不调用 SDK.init，按设置延时模拟初始化回调
        if (PSTestSetting.SdkInitDelay > 0f)
        {
            // With a test delay set, the simulated init callback fires after 0.2 times that delay,
            // so an SdkInitDelay of 5 gives 1. Otherwise it fires immediately inside Init.
            Invoke("InvokeInit", 0.2f * PSTestSetting.SdkInitDelay);
        }
        else
        {
            InvokeInit();
        }
    }

    public override void Exit()
    {
        // Always asks for confirmation in-game, and the answer goes to the inherited On_Exit.
        SceneCommon.Instance.OpenMessageBoxMaxYesNo(DataLoad.Instance.GetClientTips("BelrenixPlatformUser1"), On_Exit);
    }

    public override void Pause()
    {
    }


    public override void Login()
    {
        // Login is delegated to the scene's Login component. If none is present, the call does
        // nothing and no login callback is raised.
        Login loginUI =  UnityEngine.Object.FindObjectOfType(typeof(Login)) as Login;
        if (null == loginUI)
        {
            return;
        }

        loginUI.LoginSyrimex();
    }

    public override void Logout()
    {
        // Logout always succeeds at once, with no dictionary.
        LogoutCallback(true, null);
    }

    public override void ShowToolBar()
    {
    }

    public override void HideToolBar()
    {
    }

    public override void SwitchAccount()
    {
    }

    public override void EnterPlatform()
    {
    }

    public override void RealNameRegister()
    {
    }

    public override void AntiAddictionQuery()
    {
    }

    public override bool ShowAnnouncementInfo()
    {
        // Announcements are never shown in this mode.
        return false;
    }

    public override void SubmitLoginGameRole(PlatformSubmitType submitType)
    {
    }

    public override void InitCallback(bool result, Dictionary<string, string> dic)
    {
        _isInit = result;

        if (null != On_InitCallback)
        {
            On_InitCallback(result);
        }
    }

    public override void ExitCallback(bool result, Dictionary<string, string> dic)
    {
        //退出的用户操作回调API
        if (result)
        {
            PlatformFactory.Analytics.StopSession();
            
            // 关闭应用程序
            Application.Quit();
        }
    }

    public override void LoginCallback(bool result, Dictionary<string, string> dic)
    {
        // This callback records the login state and time only; it does not set _uid.
        _isLogined = result;
        _loginTime = DateTime.Now;

        if (null != On_LoginCallback)
        {
            On_LoginCallback(result);
        }
    }

    public override void LogoutCallback(bool result, Dictionary<string, string> dic)
    {
        // Only a successful logout clears the login flag. The login scene is loaded only when no
        // Login instance exists, so no scene load happens while one is alive.
        if (result)
        {
            _isLogined = false;

            // 回到登录场景
            if (null == global::Login.Instance)
            {
                SceneCommon.Instance.LoadScene("LoginScene");
            }
        }

        if (null != On_LogoutCallback)
        {
            On_LogoutCallback(result);
        }
    }

    public override void ClosePauseCallback(bool result, Dictionary<string, string> dic)
    {
        //暂停的回调接口
    }

    public override void SwitchAccountCallback(bool result, Dictionary<string, string> dic)
    {
    }

    public override void EnterPlatformCallback(bool result, Dictionary<string, string> dic)
    {
    }

    public override void BackPlatformCallback(bool result, Dictionary<string, string> dic)
    {
    }

    public override void RealNameRegisterCallback(bool result, Dictionary<string, string> dic)
    {
    }

    public override void AntiAddictionQueryCallback(bool result, Dictionary<string, string> dic)
    {
    }



    // ==== 模拟操作 =============================================================
    private void InvokeInit()
    {
        // The simulated init always reports success.
        InitCallback(true, null);
    }
}
