/*
 * Adapts AnySDK's user system to PlatformUser. Init registers this component as the SDK's user
 * listener. The SDK's replies arrive in UserExternalCall, which maps each result code to one of
 * the callback methods with a success flag. The public actions call SDK functions by name and
 * mostly do nothing when the channel lacks support; Exit and Logout fall back to in-game handling
 * instead. The callbacks keep the shared _isInit, _isLogined, _loginTime and _uid state and raise
 * the base class events. Several flows use delayed Invoke calls that look up methods by name, so
 * those method names must stay unchanged.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using clientmsg;

public class AnyPlatformUser : PlatformUser
{
    private bool _isShowedAnnouncement = false;

    public AnyPlatformUser()
    {
    }

    // ===== 属性 =============================================================
    public override enumAccountType AccountType
    {
        get { return enumAccountType.enumAccountType_Anysdk; }
    }



    // ==== setListener =============================================================
    // !!! 函数名一定不能改动
    // AnySDK在User操作完成之后, 会调用这个MonoBehaviour的UserExternalCall方法
    private void UserExternalCall(string msg)
    {
        // The parsed message must carry "code". Codes with no case below fall through and nothing
        // happens. The full dictionary is passed on to each callback.
        Dictionary<string, string> dic = anysdk.AnySDKUtil.stringToDictionary(msg);
        int code = System.Convert.ToInt32(dic["code"]);
        switch (code)
        {
            case (int)AnysdkUserCode.INIT_SUCCED:
                InitCallback(true, dic);
                break;
            case (int)AnysdkUserCode.INIT_FAIL:
                InitCallback(false, dic);
                break;
            case (int)AnysdkUserCode.LOGIN_SUCCED:
                LoginCallback(true, dic);
                break;
            case (int)AnysdkUserCode.LOGIN_NETWORK_ERROR:
            // Network errors, no-need-to-login and plain failure all count as a failed login.
            case (int)AnysdkUserCode.LOGIN_NO_NEED_TO_LOGIN:
            case (int)AnysdkUserCode.LOGIN_FAIL:
                LoginCallback(false, dic);
                break;
            case (int)AnysdkUserCode.LOGOUT_SUCCED:
                LogoutCallback(true, dic);
                break;
            case (int)AnysdkUserCode.LOGOUT_FAIL:
                LogoutCallback(false, dic);
                break;
            // Codes from here on have no failure counterpart and are forwarded with result true.
            // Account switching is the exception, with its own failure case.
            case (int)AnysdkUserCode.PLATFORM_ENTER:
                EnterPlatformCallback(true, dic);
                break;
            case (int)AnysdkUserCode.PLATFORM_BACK:
                BackPlatformCallback(true, dic);
                break;
            case (int)AnysdkUserCode.PAUSE_PAGE:
                ClosePauseCallback(true, dic);
                break;
            case (int)AnysdkUserCode.EXIT_PAGE:
                ExitCallback(true, dic);
                break;
            case (int)AnysdkUserCode.ANTIADDICTION_QUERY:
                AntiAddictionQueryCallback(true, dic);
                break;
            case (int)AnysdkUserCode.REALNAME_REGISTER:
                RealNameRegisterCallback(true, dic);
                break;
            case (int)AnysdkUserCode.ACCOUNT_SWITCH_SUCCED:
                SwitchAccountCallback(true, dic);
                break;
            case (int)AnysdkUserCode.ACCOUNT_SWITCH_FAIL:
                SwitchAccountCallback(false, dic);
                break;

        }
    }



    // ===== 公开 =============================================================
    public override void Init()
    {
        // setListener
        anysdk.AnySDKUser.getInstance().setListener(this, "UserExternalCall");
    }

    public override void Exit()
    {
        // Channels that support "exit" use the SDK's own exit flow. Otherwise the game shows a
        // yes/no box, and the answer goes to the inherited On_Exit.
        if (anysdk.AnySDKUser.getInstance().isFunctionSupported("exit"))
        {
            anysdk.AnySDKUser.getInstance().callFuncWithParam("exit");
        }
        else
        {
            SceneCommon.Instance.OpenMessageBoxMaxYesNo(DataLoad.Instance.GetClientTips("AnyPlatformUser1"), On_Exit);
        }
    }

    public override void Pause()
    {
        if (anysdk.AnySDKUser.getInstance().isFunctionSupported("pause"))
        {
            anysdk.AnySDKUser.getInstance().callFuncWithParam("pause");
        }
    }

    public override void Login()
    {
        // 用户登陆实现
        anysdk.AnySDKUser.getInstance().login();
    }

    public override void Logout()
    {
        // 用户退出登陆
        if (anysdk.AnySDKUser.getInstance().isFunctionSupported("logout"))
        {
            // Without SDK logout support, the logout callback runs at once with a null dictionary.
            // Callers therefore still get the same follow-up: the toolbar is hidden, the scene
            // changes and the event is raised.
            anysdk.AnySDKUser.getInstance().callFuncWithParam("logout");
        }
        else
        {
            LogoutCallback(true, null);
        }
    }

    public override void ShowToolBar()
    {
        // The floating toolbar is shown only after a successful login. Before that the call does
        // nothing.
        if (false == _isLogined)
        {
            return;
        }

        // Places the toolbar at bottom left; the comment below lists the other positions.
        anysdk.AnySDKParam toolbarPlace = new anysdk.AnySDKParam((int)AnysdkToolbarPlace.TOOLBAR_BOTTOM_LEFT);

        // 显示悬浮窗：浮动在界面上，用户可以点击悬浮窗打开工具条
        // 参数就是悬浮窗的位置，有以下选择：TOOLBAR_TOP_LEFT、TOOLBAR_TOP_RIGHT、TOOLBAR_MID_LEFT、TOOLBAR_MID_RIGHT、TOOLBAR_BOTTOM_LEFT、TOOLBAR_BOTTOM_RIGHT
        if (anysdk.AnySDKUser.getInstance().isFunctionSupported("showToolBar"))
        {
            anysdk.AnySDKUser.getInstance().callFuncWithParam("showToolBar", toolbarPlace);
        }
    }

    public override void HideToolBar()
    {
        // 关闭悬浮窗：暂时关闭悬浮窗，再唤出悬浮窗时需调用showToolBar
        if (anysdk.AnySDKUser.getInstance().isFunctionSupported("hideToolBar"))
        {
            anysdk.AnySDKUser.getInstance().callFuncWithParam("hideToolBar");
        }
    }

    public override void SwitchAccount()
    {
        if (anysdk.AnySDKUser.getInstance().isFunctionSupported("accountSwitch"))
        {
            anysdk.AnySDKUser.getInstance().callFuncWithParam("accountSwitch");
        }
    }

    public override void EnterPlatform()
    {
        if (anysdk.AnySDKUser.getInstance().isFunctionSupported("enterPlatform"))
        {
            anysdk.AnySDKUser.getInstance().callFuncWithParam("enterPlatform");
        }
    }

    public override void RealNameRegister()
    {
    }

    public override void AntiAddictionQuery()
    {
    }
    
    public override bool ShowAnnouncementInfo()
    {
        // Each guard returns false without requesting anything. The guards are: no channel row,
        // announcements disabled for the channel, no SDK support, or an announcement already
        // requested.
        AnysdkChannel anysdkChannel = DataLoad.Instance.GetAnysdkChannelFromInnerChannel(PlatformFactory.Framework.InnerChannel);
        if (null == anysdkChannel)
        {
            return false;
        }

        if (false == anysdkChannel.IsShowAnnouncement)
        {
            return false;
        }

        if (false == anysdk.AnySDKUser.getInstance().isFunctionSupported("getAnnouncementInfo"))
        {
            return false;
        }
        
        if (true == _isShowedAnnouncement)
        {
            return false;
        }
        // The flag is set before the request, so any later call returns false. A return of true
        // means a request was sent, not that an announcement was displayed.
        _isShowedAnnouncement = true;

        // 请求并展示游戏公告，公告只展示一次
        anysdk.AnySDKUser.getInstance().callFuncWithParam("getAnnouncementInfo");

        return true;
    }

    /// <summary>
    /// Because &amp;&amp; binds tighter than ||, EnterGame is submitted only when the player level
    /// is above 0. CreateRole, LevelUp and Exit are submitted whenever the SDK supports the
    /// function, and any other type is dropped.
    /// </summary>
    public override void SubmitLoginGameRole(PlatformSubmitType submitType)
    {
        // 打开登陆界面时不发送
        if (submitType == PlatformSubmitType.EnterGame && PlayerData.Instance.Level > 0
            || PlatformSubmitType.CreateRole == submitType
            || PlatformSubmitType.LevelUp == submitType
            || PlatformSubmitType.Exit == submitType)
        {
            if (anysdk.AnySDKUser.getInstance().isFunctionSupported("submitLoginGameRole"))
            {
                // 角色变化时，传入角色信息
                Dictionary<string, string> map = new Dictionary<string, string>();
                map["roleId"] = PlayerData.Instance.RoleID.ToString();          // 角色Id
                map["roleName"] = PlayerData.Instance.Name;                     // 角色名
                map["roleLevel"] = PlayerData.Instance.Level.ToString();        // 角色等级
                map["zoneId"] = LoginData.Instance.ServerID.ToString();         // 角色所区服的id
                // The zone name is looked up from the same current server id that is used for
                // zoneId.
                map["zoneName"] = LoginData.Instance.GetServerName(LoginData.Instance.ServerID); // 角色所在区服的名称
                // Both dataType and ext carry the numeric value of the submit type.
                map["dataType"] = ((int)submitType).ToString();                 // 提交数据的类型
                map["ext"] = ((int)submitType).ToString();                      // 扩展字段
                anysdk.AnySDKParam playerInfo = new anysdk.AnySDKParam(map);

                anysdk.AnySDKUser.getInstance().callFuncWithParam("submitLoginGameRole", playerInfo);
            }
        }
    }

    public override void InitCallback(bool result, Dictionary<string, string> dic)
    {
        // _isInit mirrors the latest init result, so a later failure clears an earlier success.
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
            // The analytics session is stopped before quitting. A false result leaves the game
            // running.
            PlatformFactory.Analytics.StopSession();
            
            // 关闭应用程序
            Application.Quit();
        }
    }

    public override void LoginCallback(bool result, Dictionary<string, string> dic)
    {
        // 微信登陆设备上没有安装微信客户端，需要弹出提示消息
        if (IsWechatNotInstalled(result, dic))
        {
            // A missing WeChat client only produces a tip. Login state, login time, uid and
            // On_LoginCallback are all left untouched.
            DelayShowWechatNotInstalled();
            return;
        }

        //登陆的回调接口
        _isLogined = result;
        // The time and uid are stored even when the login failed, so _uid then holds whatever the
        // SDK returns.
        _loginTime = DateTime.Now;

        //获取用户ID
        _uid = anysdk.AnySDKUser.getInstance().getUserID();

        if (null != On_LoginCallback)
        {
            On_LoginCallback(result);
        }
    }

    public override void LogoutCallback(bool result, Dictionary<string, string> dic)
    {
        // 用户注销回调

        // 该方法调用结束，则删除悬浮窗
        HideToolBar();

        // The login flag is cleared and the login scene is loaded whatever the result is, and only
        // then are listeners told the result.
        _isLogined = false;

        // 回到登录场景
        SceneCommon.Instance.LoadScene("LoginScene");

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
        // Only the "PYWA" channel treats a successful switch as a new login. Every other case,
        // including success on other channels and any failure, logs the player out after a short
        // delay.
        if (true == result && "PYWA" == PlatformFactory.Framework.Channel)
        {
            //平游账号系统，切换账号成功，直接登录
            LoginCallback(true, null);
        }
        else
        {
            DelayPlayerLogout();
        }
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

    /// <summary>
    /// Returns true only for a failed login whose dictionary has a non-empty "msg" exactly equal to
    /// the SDK's WeChat-missing text. A null dictionary or a missing key gives false.
    /// </summary>
    private bool IsWechatNotInstalled(bool result, Dictionary<string, string> dic)
    {
        // 微信登陆设备上没有安装微信客户端，AnySDK回调的消息
        // {"code":"1","msg":"Weixin NOT Installed","adsNetworkName":"Weixin","extra":""}

        if (true == result)
        {
            return false;
        }

        if (null == dic)
        {
            return false;
        }

        string msg;
        if (!dic.TryGetValue("msg", out msg))
        {
            return false;
        }

        if (true == string.IsNullOrEmpty(msg))
        {
            return false;
        }

        return msg.Equals("Weixin NOT Installed");
    }

    private void DelayShowWechatNotInstalled()
    {
        // 如果不延时调用的话，显示不出提示消息
        Invoke("ShowWechatNotInstalled", 0.2f * Time.timeScale);
    }

    private void ShowWechatNotInstalled()
    {
        SceneCommon.Instance.ShowTips(DataLoad.Instance.GetClientTips("AnyPlatformUser2"));
        // Shows two tips one after the other.
        SceneCommon.Instance.ShowTips(DataLoad.Instance.GetClientTips("AnyPlatformUser3"));
    }

    private void DelayPlayerLogout()
    {
        // Uses the same delayed-Invoke pattern with 0.1 times the time scale. PlayerData performs
        // the actual logout.
        Invoke("PlayerLogout", 0.1f * Time.timeScale);
    }

    private void PlayerLogout()
    {
        PlayerData.Instance.Logout();
    }
}
