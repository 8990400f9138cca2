/*
 * Abstract base for a platform's account service, attached as a Unity component. Each SDK action
 * is an abstract method, and each has a matching Callback that receives a success flag and a
 * string dictionary. The uid, the init and login flags and the login time are protected state kept
 * for subclasses. The public On_ actions are slots where other code can listen for init, login and
 * logout results.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using clientmsg;

public abstract class PlatformUser : MonoBehaviour
{
    protected string _uid = string.Empty;
    protected bool _isInit;
    protected bool _isLogined;
    protected DateTime _loginTime;

    public Action<bool> On_InitCallback;
    public Action<bool> On_LoginCallback;
    public Action<bool> On_LogoutCallback;

    public string Uid { get { return _uid; } set { _uid = value; } }
    /// <summary>
    /// Returns the plain uid unless a subclass overrides it.
    /// </summary>
    public virtual string MosaicUid { get { return _uid; } }
    public abstract enumAccountType AccountType { get; }

    public abstract void Init();
    public abstract void Exit();
    public abstract void Pause();
    public abstract void Login();
    public abstract void Logout();
    public abstract void ShowToolBar();
    public abstract void HideToolBar();
    public abstract void SwitchAccount();
    public abstract void EnterPlatform();
    public abstract void RealNameRegister();
    public abstract void AntiAddictionQuery();
    public abstract bool ShowAnnouncementInfo();
    /// <summary>
    /// UI_ProfessionSlect calls this with PlatformSubmitType.CreateRole once a role exists.
    /// </summary>
    public abstract void SubmitLoginGameRole(PlatformSubmitType submitType);
    public abstract void InitCallback(bool result, Dictionary<string, string> dic);
    public abstract void ExitCallback(bool result, Dictionary<string, string> dic);
    public abstract void LoginCallback(bool result, Dictionary<string, string> dic);
    public abstract void LogoutCallback(bool result, Dictionary<string, string> dic);
    public abstract void ClosePauseCallback(bool result, Dictionary<string, string> dic);
    public abstract void SwitchAccountCallback(bool result, Dictionary<string, string> dic);
    public abstract void EnterPlatformCallback(bool result, Dictionary<string, string> dic);
    public abstract void BackPlatformCallback(bool result, Dictionary<string, string> dic);
    public abstract void RealNameRegisterCallback(bool result, Dictionary<string, string> dic);
    public abstract void AntiAddictionQueryCallback(bool result, Dictionary<string, string> dic);

    public void CallCustomerService()
    {
    }

    // Answer of the exit message box.
    protected void On_Exit(bool yes, object param)
    {
        // Passes a null dictionary, so an ExitCallback override reached through the exit box gets
        // null instead of a dictionary.
        ExitCallback(yes, null);
    }
}
