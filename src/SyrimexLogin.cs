/*
 * Drives an account login page built from five panels (start, login, register, phone verification
 * and set-new-password), and OpenForm keeps exactly one of them visible. Button handlers check
 * input through LoginData, send a request through ServerMsg or LoginData, and then record it with
 * AddReqEvent under the handler's own method name. When LoginData raises DelegateReqEvent with a
 * non-blank key, BtnWaitEvent calls Invoke with that key, which runs the method of that name on
 * this component. Server replies come back through LoginData delegates that are only subscribed
 * while the component is enabled, and each reply opens the next panel or logs in. The
 * password-recovery flow shares state across panels: it uses the account typed on the login panel,
 * the phone number from the verify panel, and _isFromDevice.
 */
using UnityEngine;
using clientmsg;
using System;
using LumenWorks.Framework.IO.Csv;

public class SyrimexLogin : MonoBehaviour
{
    /// <summary>
    /// Start, login, register, phone-verify and set-new-password panels, in that order; OpenForm
    /// hides all five before showing one.
    /// </summary>
    [SerializeField]
    private GameObject _fromStart;
    [SerializeField]
    private GameObject _fromLogin;
    [SerializeField]
    private GameObject _fromRegister;
    [SerializeField]
    private GameObject _fromPwdProtectionVerify;
    [SerializeField]
    private GameObject _fromSetNewPwd;
    [SerializeField]
    private UIToggle _StartToggleAutoLogin;
    [SerializeField]
    private UIInput _LoginInputPwd;
    [SerializeField]
    private UIInput _LoginInputAccount;
    [SerializeField]
    private UIInput _RegisterInputAccount;
    [SerializeField]
    private UIInput _RegisterInputPwd;
    [SerializeField]
    private UIInput _RegisterInputPwdProtection;
    [SerializeField]
    private UIInput _PwdProtectionVerifyInput;
    [SerializeField]
    private UIInput _SetNewPwd1Input;
    [SerializeField]
    private UIInput _SetNewPwd2Input;
    [SerializeField]
    private UILabel _LoginLabelTip;
    [SerializeField]
    private UIButton _LoginLoginBtn;
    [SerializeField]
    private UIButton _LoginRegisterBtn;

    /// <summary>
    /// Copied from the server's b_device_back flag when the set-new-password panel opens, and it
    /// decides which identifiers OnBtnSNP_SubmitSetPwd sends.
    /// </summary>
    private bool _isFromDevice = false;

    private void OnEnable()
    {
        // Each handler added here is removed in OnDisable, so the LoginData singleton only calls
        // back into this page while it is enabled. Adding or removing a delegate in only one of
        // the two methods would leave them unpaired.
        CsharpSingleton<LoginData>.Instance.DelegateSyrimexAccountList += OnMsgLoginAccount;
        CsharpSingleton<LoginData>.Instance.DelegateSyrimexPwdBack += OnMsgPassword;
        CsharpSingleton<LoginData>.Instance.DelegateSyrimexRegister += OnMsgRegister;
        CsharpSingleton<LoginData>.Instance.DelegateSyrimexModifyPwd += OnMsgModifyPwd;
        CsharpSingleton<LoginData>.Instance.DelegateReqEvent += BtnWaitEvent;
    }

    private void OnDisable()
    {
        CsharpSingleton<LoginData>.Instance.DelegateSyrimexAccountList -= OnMsgLoginAccount;
        CsharpSingleton<LoginData>.Instance.DelegateSyrimexPwdBack -= OnMsgPassword;
        CsharpSingleton<LoginData>.Instance.DelegateSyrimexRegister -= OnMsgRegister;
        CsharpSingleton<LoginData>.Instance.DelegateSyrimexModifyPwd -= OnMsgModifyPwd;
        CsharpSingleton<LoginData>.Instance.DelegateReqEvent -= BtnWaitEvent;
    }

    /// <summary>
    /// 各个表单之间的切换
    /// </summary>
    private void OpenForm(GameObject form)
    {
        // Hides every panel first, so any previously shown panel is closed before the target
        // becomes the only visible one.
        _fromStart.SetActiveEx(false);
        _fromLogin.SetActiveEx(false);
        _fromRegister.SetActiveEx(false);
        _fromPwdProtectionVerify.SetActiveEx(false);
        _fromSetNewPwd.SetActiveEx(false);
        form.SetActiveEx(true);
    }

    /// <summary>
    /// 按钮交互的请求
    /// </summary>
    private void BtnWaitEvent(string key, string value)
    {
        // A blank key is ignored. Any other key is treated as a method name on this component and
        // run by Invoke with zero delay. The value argument is never used.
        if (key.IsNullOrBlank()) 
        {
            return;
        }
        Invoke(key, 0);
    }

    /// <summary>
    /// 关闭page
    /// </summary>
    public void Close()
    {
        this.SetActiveEx(false);
    }

    /// <summary>
    /// 初始化start界面
    /// </summary>
    public void InitStart(int fromIndex = 0)
    {
        // The default call does nothing when the page is already showing, which keeps the current
        // panel and its inputs. CloseLoginForm passes 1 to force a reset back to the start panel.
        if (fromIndex == 0 && this.isActiveAndEnabled)
        {
            return;
        }
        _LoginLabelTip.SetTextEx(string.Empty);

        // With a stored record, the login button and auto-login toggle are shown and the register
        // button is hidden. Without a record, only the register button is shown.
        _LoginLoginBtn.SetActiveEx(CsharpSingleton<LoginData>.Instance.IsHaverecord);
        _LoginRegisterBtn.SetActiveEx(!CsharpSingleton<LoginData>.Instance.IsHaverecord);
        _StartToggleAutoLogin.SetActiveEx(CsharpSingleton<LoginData>.Instance.IsHaverecord);
        if (CsharpSingleton<LoginData>.Instance.IsHaverecord)
        {
            // A one-key record gets the SyrimexLogin1 tip. Otherwise a non-blank local account
            // name is formatted into SyrimexLogin2. If neither applies, the tip stays empty from
            // the reset above.
            if (CsharpSingleton<LoginData>.Instance.IsLocalOneKeyRecord)
            {
                _LoginLabelTip.SetTextEx(CsharpSingleton<DataLoad>.Instance.GetClientTips("SyrimexLogin1"));
            }
            else if (!CsharpSingleton<LoginData>.Instance.LocalAccountName.IsNullOrBlank())
            {
                _LoginLabelTip.SetTextEx(CsharpSingleton<DataLoad>.Instance.GetClientTips("SyrimexLogin2").FormatEx(CsharpSingleton<LoginData>.Instance.LocalAccountName));
            }
        }

        OpenForm(_fromStart);

        // Syncs the toggle with the stored auto-login flag each time the start panel is rebuilt.
        _StartToggleAutoLogin.Set(CsharpSingleton<LoginData>.Instance.IsAutoLogin);
    }

    /// <summary>
    /// 直接进入游戏按钮
    /// </summary>
    public void OnBtnStart_FastGame()
    {
        // Sends a platform login with an empty account and password, only the device ID, and the
        // flag set to true.
        ServerMsg.Instance.SendLoginPlatform(string.Empty, string.Empty, CsharpSingleton<LoginData>.Instance.DeviceID, true);
        CsharpSingleton<LoginData>.Instance.AddReqEvent("OnBtnStart_FastGame", string.Empty);
    }

    /// <summary>
    /// 登录页面
    /// </summary>
    public void OnBtnStart_RegisterAndLogin()
    {
        // There are three outcomes: a record with auto-login logs in locally, a record without
        // auto-login opens the login panel, and no record opens registration. The request event is
        // recorded in every case.
        if (CsharpSingleton<LoginData>.Instance.IsHaverecord)
        {
            if (CsharpSingleton<LoginData>.Instance.IsAutoLogin)
            {
                CsharpSingleton<LoginData>.Instance.LocalLogin();
            }
            else
            {
                InitLoginForm();
            }
        }
        else
        {
            InitRegister();
        }
        CsharpSingleton<LoginData>.Instance.AddReqEvent("OnBtnStart_RegisterAndLogin", string.Empty);
    }

    /// <summary>
    /// 自动登录开关
    /// </summary>
    public void OnCheckStartAutoLogin(bool value)
    {
        // Without a stored record, a tip is shown and the saved preference is left unchanged.
        if (!CsharpSingleton<LoginData>.Instance.IsHaverecord)
        {
            SceneCommon.Instance.ShowTips(CsharpSingleton<DataLoad>.Instance.GetClientTips("SyrimexLogin3"), true);
            return;
        }
        // Stores 1 or 0 and saves PlayerPrefs at once, so the choice is kept even if the app quits
        // before the next automatic save.
        PlayerPrefs.SetInt("VelvovikHeiLongAutoLogin", value ? 1 : 0);
        PlayerPrefs.Save();
        _StartToggleAutoLogin.Set(value);
    }

    /// <summary>
    /// 初始化登录界面
    /// </summary>
    public void InitLoginForm()
    {
        // Returns early when the login panel is already visible, so the values the user has typed
        // are not overwritten.
        if (_fromLogin.activeInHierarchy)
        {
            return;
        }
        OpenForm(_fromLogin);
        // Clears both fields first, so they stay empty when there is no record or no last account.
        InitLoginAccountAndPwd(string.Empty, string.Empty);

        SyrimexAccountRecord record = CsharpSingleton<LoginData>.Instance.GetAccountRecord();
        if(record != null)
        {
            SyrimexAccount account = record.GetSyrimexLastAccount();
            if(account == null)
            {
                return;
            }
            // Prefills the fields with the last account's BindName and PlatformPwd.
            InitLoginAccountAndPwd(account.BindName, account.PlatformPwd);
        }
    }

    /// <summary>
    /// 初始化登录页面的账号和密码
    /// </summary>
    public void InitLoginAccountAndPwd(string account, string pwd)
    {
        _LoginInputAccount.value = account;
        _LoginInputPwd.value = pwd;
    }

    /// <summary>
    /// 登录页面 -> 登录按钮
    /// </summary>
    public void OnBtnLogin_Login()
    {
        string account = _LoginInputAccount.value;
        string pwd = _LoginInputPwd.value;
        // The account and password checks run in order, and the first failure stops the method
        // before any login is sent.
        if (!CsharpSingleton<LoginData>.Instance.VerifyAccount(account))
        {
            return;
        }
        if(!CsharpSingleton<LoginData>.Instance.VerifyPwd(pwd))
        {
            return;
        }
        CsharpSingleton<LoginData>.Instance.Login(account, pwd);
        CsharpSingleton<LoginData>.Instance.AddReqEvent("OnBtnLogin_Login", string.Empty);
    }

    /// <summary>
    /// 登录页面 -> 忘记密码按钮
    /// </summary>
    public void OnBtnLogin_ForgotPwd()
    {
        string account = _LoginInputAccount.value;
        if (!CsharpSingleton<LoginData>.Instance.VerifyAccount(account))
        {
            return;
        }
        // Asks for password recovery by device, sending an empty phone number and the flag set to
        // true. The reply arrives in OnMsgPassword.
        ServerMsg.Instance.SendMsgPasswordback(account, CsharpSingleton<LoginData>.Instance.DeviceID, string.Empty, true);
        CsharpSingleton<LoginData>.Instance.AddReqEvent("OnBtnLogin_ForgotPwd", string.Empty);
    }

    /// <summary>
    /// 登录页面 -> 账号注册按钮
    /// </summary>
    public void OnBtnLogin_ToRegisterForm()
    {
        InitRegister();
    }

    /// <summary>
    /// 发送得到对应设备的账号信息
    /// </summary>
    public void OnMsgLoginAccount(msgPlatformAccountListRes msg)
    {
    }

    /// <summary>
    /// 发送得到账号信息
    /// </summary>
    public void OnMsgPassword(msgPasswordbackRes msg)
    {
        // OK opens the set-new-password panel and passes on whether recovery was by device.
        // Error_device_back opens the phone verification panel, which retries the request with a
        // phone number. The two other listed errors show tips, and any other result changes
        // nothing.
        if (msg.result == enumErrorResult.OK)
        {
            InitSetNewPsdForm(msg.b_device_back);
        }
        else if (msg.result == enumErrorResult.Error_AccountOrPassword)
        {
            SceneCommon.Instance.ShowTips(CsharpSingleton<DataLoad>.Instance.GetClientTips("SyrimexLogin4"),true);
        }
        else if (msg.result == enumErrorResult.Error_device_back)
        {
            IniRegisterPasswordProtectionVerifyForm();
        }
        else if (msg.result == enumErrorResult.Error_password_back)
        {
            SceneCommon.Instance.ShowTips(CsharpSingleton<DataLoad>.Instance.GetClientTips("SyrimexLogin5"),true);            
        }
    }

    /// <summary>
    /// 关闭登录界面
    /// </summary>
    public void CloseLoginForm()
    {
        InitStart(1);
    }

    /// <summary>
    /// 初始化注册界面
    /// </summary>
    private void InitRegister()
    {
        // Opening the register panel always clears all three inputs, including when coming from
        // the login panel.
        OpenForm((_fromRegister));
        _RegisterInputAccount.value = string.Empty;
        _RegisterInputPwd.value = string.Empty;
        _RegisterInputPwdProtection.value = string.Empty;
    }

    /// <summary>
    /// 注册按钮
    /// </summary>
    public void OnBtnRegister_Register()
    {
        string account = _RegisterInputAccount.value;
        string pwd = _RegisterInputPwd.value;
        // The third register input is checked as a phone number. Unlike the other requests, the
        // device ID here comes from PlatformFactory.Framework.
        string phoneNumber = _RegisterInputPwdProtection.value;
        if (!CsharpSingleton<LoginData>.Instance.VerifyAccount(account))
        {
            return;
        }
        if (!CsharpSingleton<LoginData>.Instance.VerifyPwd(pwd))
        {
            return;
        }
        if (!CsharpSingleton<LoginData>.Instance.VerifyPhoneNum(phoneNumber))
        {
            return;
        }

        ServerMsg.Instance.SendRegisterPlatform(account, string.Empty, pwd, PlatformFactory.Framework.DeviceID, phoneNumber, false, false);
        CsharpSingleton<LoginData>.Instance.AddReqEvent("OnBtnRegister_Register", string.Empty);
    }

    /// <summary>
    /// 已有账号
    /// </summary>
    public void OnBtnRegister_HaveAccount()
    {
        InitLoginForm();
    }

    /// <summary>
    /// 关闭注册界面
    /// </summary>
    public void CloseRegisterForm()
    {
        InitLoginForm();
    }

    /// <summary>
    /// 注册发送消息回调
    /// </summary>
    public void OnMsgRegister(msgRegisteredPlatformRes msg)
    {
        // Only OK is handled: it shows a tip and logs in with the bind_name and password returned
        // in the reply.
        if (msg.result == enumErrorResult.OK)
        {
            SceneCommon.Instance.ShowTips(CsharpSingleton<DataLoad>.Instance.GetClientTips("SyrimexLogin6"),true);
            CsharpSingleton<LoginData>.Instance.Login(msg.bind_name, msg.platform_pass_word);
        }
    }

    /// <summary>
    /// 初始化输入密保页面
    /// </summary>
    private void IniRegisterPasswordProtectionVerifyForm()
    {
        // Clears the phone input with null, not an empty string.
        _PwdProtectionVerifyInput.value = null;
        OpenForm(_fromPwdProtectionVerify);
    }

    /// <summary>
    /// 密保验证,确认按钮
    /// </summary>
    public void OnBtnPPY_SubmitPwdProtection()
    {
        string phoneNum = _PwdProtectionVerifyInput.value;
        // The account is read from the login panel's input, so this step depends on that field
        // still holding the value used for OnBtnLogin_ForgotPwd.
        string account = _LoginInputAccount.value;

        if (!CsharpSingleton<LoginData>.Instance.VerifyPhoneNum(phoneNum))
        {
            return;
        }
        ServerMsg.Instance.SendMsgPasswordback(account, CsharpSingleton<LoginData>.Instance.DeviceID, phoneNum, false);
        CsharpSingleton<LoginData>.Instance.AddReqEvent("OnBtnPPY_SubmitPwdProtection", string.Empty);
    }

    /// <summary>
    /// 关闭密保验证界面
    /// </summary>
    public void ClosePasswordProtectionVerifyForm()
    {
        InitLoginForm();
    }

    /// <summary>
    /// 初始化设置新密码界面
    /// </summary>
    public void InitSetNewPsdForm(bool isFromDevice)
    {
        OpenForm(_fromSetNewPwd);
        _SetNewPwd1Input.value = string.Empty;
        _SetNewPwd2Input.value = string.Empty;
        _isFromDevice = isFromDevice;
    }

    /// <summary>
    /// 设置新密码界面提交按钮
    /// </summary>
    public void OnBtnSNP_SubmitSetPwd()
    {
        string account = _LoginInputAccount.value;
        string pwd1 = _SetNewPwd1Input.value;
        string pwd2 = _SetNewPwd2Input.value;
        // The phone number from the verify panel is only sent in the non-device branch below.
        string phoneNum = _PwdProtectionVerifyInput.value;

        // Both entries must pass VerifyPwd and then match exactly; Equals is an ordinal
        // comparison, so "Abc" and "abc" differ.
        if (!CsharpSingleton<LoginData>.Instance.VerifyPwd(pwd1) || !CsharpSingleton<LoginData>.Instance.VerifyPwd(pwd2))
        {
            return;
        }
        if (!pwd1.Equals(pwd2))
        {
            SceneCommon.Instance.ShowTips(CsharpSingleton<DataLoad>.Instance.GetClientTips("SyrimexLogin7"),true);
            return;
        }
        // Device recovery sends the device ID with an empty phone number. Phone recovery sends an
        // empty device ID with the verified phone number.
        if (_isFromDevice)
        {
            ServerMsg.Instance.SendMsgModify(_isFromDevice, account,CsharpSingleton<LoginData>.Instance.DeviceID,string.Empty,pwd1);
        }
        else
        {
            ServerMsg.Instance.SendMsgModify(_isFromDevice, account, string.Empty,phoneNum,pwd1);
        }
        CsharpSingleton<LoginData>.Instance.AddReqEvent("OnBtnSNP_SubmitSetPwd", string.Empty);
    }

    /// <summary>
    /// 得到返回消息
    /// </summary>
    public void OnMsgModifyPwd(msgModifyPasswordRes msg)
    {
        // OK shows a tip and logs in with the returned bind_name and new password. Every other
        // result shows the same failure tip.
        if(msg.result == enumErrorResult.OK)
        {
            SceneCommon.Instance.ShowTips(CsharpSingleton<DataLoad>.Instance.GetClientTips("SyrimexLogin8"),true);
            CsharpSingleton<LoginData>.Instance.Login(msg.bind_name, msg.new_pass_word);
        }
        else
        {
            SceneCommon.Instance.ShowTips(CsharpSingleton<DataLoad>.Instance.GetClientTips("SyrimexLogin9"),true);
        }
    }

    /// <summary>
    /// 关闭新密码界面
    /// </summary>
    public void CloseSetNewPsdForm()
    {
        // Goes back to the login panel, which refills its fields from the stored record unless
        // that panel is already visible.
        InitLoginForm();
    }
}
