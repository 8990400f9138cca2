/*
 * Keeps the login's shared state in a singleton and turns center-server replies into saved
 * settings and callbacks. The Syrimex account name, password, one-key flag and chosen server id
 * persist in PlayerPrefs, and LocalLogin and GetAccountRecord read them back. Reply handlers check
 * the result code through ResultOK, which shows a tip on failure, and then update state or forward
 * the message to whichever screen set the matching delegate. AddReqEvent parks one request while
 * the center socket is down, and OnCenterConnected replays it through DelegateReqEvent.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using clientmsg;

// Account state of the login: the platform account (Syrimex), the server list and the game session.
public class LoginData : CsharpSingleton<LoginData>
{
    /// <summary>
    /// Each is set by the screen that wants that reply; a null delegate drops the reply without
    /// notice.
    /// </summary>
    public Action<msgPlatformAccountListRes> DelegateSyrimexAccountList;
    public Action<msgPasswordbackRes> DelegateSyrimexPwdBack;
    public Action<msgRegisteredPlatformRes> DelegateSyrimexRegister;
    public Action<msgModifyPasswordRes> DelegateSyrimexModifyPwd;
    public Action DelegateSyrimexBindAccount;
    /// <summary>
    /// Called with the key and value parked by AddReqEvent once the center socket connects.
    /// </summary>
    public Action<string, string> DelegateReqEvent;

    public ulong Account;
    /// <summary>
    /// Filled from LoginResponse; it starts empty rather than null.
    /// </summary>
    public string Session = string.Empty;
    /// <summary>
    /// Set from the saved id, or from the first listed server when the list arrives, and changed by
    /// the server buttons.
    /// </summary>
    public uint ServerID;
    public bool IsSubmitLoginGameRoleSuccess;
    public bool IsReLogin;
    public bool IsSyrimexAccount;
    public bool IsOneKey;
    public List<ServerListData> ServerList = new List<ServerListData>();

    /// <summary>
    /// Holds a single request: a second AddReqEvent before the connect completes overwrites the
    /// first.
    /// </summary>
    private string m_ReqKey;
    private string m_ReqValue;

    public string DeviceID { get { return PlatformFactory.Framework.DeviceID; } }
    /// <summary>
    /// GetInt gives 0 for a missing key, so each flag reads false until it is saved as 1.
    /// </summary>
    public bool IsAutoLogin { get { return PlayerPrefs.GetInt("VelvovikHeiLongAutoLogin") == 1; } }
    public bool IsLocalOneKeyRecord { get { return PlayerPrefs.GetInt("VelvovikHeiLongOneKey") == 1; } }
    public string LocalAccountName { get { return PlayerPrefs.GetString("VelvovikHeiLongAccount"); } }
    /// <summary>
    /// A saved record is either the one-key flag or a non-blank account name.
    /// </summary>
    public bool IsHaverecord { get { return IsLocalOneKeyRecord || !LocalAccountName.IsNullOrBlank(); } }

    public SyrimexAccountRecord GetAccountRecord()
    {
        // Without a saved account name there is no record, even if the one-key flag is set;
        // otherwise the record holds one account with the saved password.
        if (LocalAccountName.IsNullOrBlank()) return null;
        SyrimexAccountRecord record = new SyrimexAccountRecord();
        record.Accounts.Add(new SyrimexAccount { BindName = LocalAccountName, PlatformPwd = PlayerPrefs.GetString("VelvovikHeiLongPwd") });
        return record;
    }

    public string GetServerName(uint serverId)
    {
        ServerListData server = GetServer(serverId);
        return server != null ? server.server_name : string.Empty;
    }

    public ServerListData GetServer(uint serverId)
    {
        return ServerList.Find(s => s.server_id == serverId);
    }

    public void Login(string account, string pwd)
    {
        // Only sends; the outcome arrives in OnMsgLoginPlatformRes.
        ServerMsg.Instance.SendLoginPlatform(account, pwd, DeviceID);
    }

    public void LocalLogin()
    {
        if (IsLocalOneKeyRecord)
        {
            // A one-key record logs in with an empty account and password, the device id and the
            // final flag set to true.
            ServerMsg.Instance.SendLoginPlatform(string.Empty, string.Empty, DeviceID, true);
        }
        else
        {
            Login(LocalAccountName, PlayerPrefs.GetString("VelvovikHeiLongPwd"));
        }
    }

    // A request made while the center server is not connected connects it and is made again once it is.
    public void AddReqEvent(string key, string value)
    {
        // When already connected nothing is parked and no connect is made.
        if (ServerMsg.Instance.GetSocketState() == SocketState.StateConnected) return;
        m_ReqKey = key;
        m_ReqValue = value;
        ServerMsg.Instance.Connect(CsharpSingleton<LoaderManager>.Instance.CenterServerIP, CsharpSingleton<LoaderManager>.Instance.CenterServerPort);
    }

    public void OnCenterConnected()
    {
        string key = m_ReqKey;
        // The key is cleared before the callback, so a later reconnect does not replay it.
        m_ReqKey = null;
        if (key != null && DelegateReqEvent != null) DelegateReqEvent(key, m_ReqValue);
    }

    public bool VerifyAccount(string account)
    {
        return Verify(!account.IsNullOrBlank(), "LoginData1");
    }

    public bool VerifyPwd(string pwd)
    {
        return Verify(!pwd.IsNullOrBlank(), "LoginData2");
    }

    public bool VerifyPhoneNum(string phoneNum)
    {
        return Verify(!phoneNum.IsNullOrBlank(), "LoginData3");
    }

    private bool Verify(bool ok, string tips)
    {
        // Each Verify caller fails on a null or blank input, shows the tip text looked up by its
        // key, and returns false.
        if (!ok) SceneCommon.Instance.ShowTips(CsharpSingleton<DataLoad>.Instance.GetClientTips(tips), true);
        return ok;
    }

    private bool ResultOK(enumErrorResult result)
    {
        if (result == enumErrorResult.OK) return true;
        // The tip is looked up by the enum member's name, so each error value needs a text entry
        // under that name.
        SceneCommon.Instance.ShowTips(CsharpSingleton<DataLoad>.Instance.GetText(result.ToString()), true);
        return false;
    }

    public void OnMsgLoginPlatformRes(msgLoginPlatformRes msg)
    {
        if (!ResultOK(msg.result)) return;
        IsSyrimexAccount = true;
        IsOneKey = msg.one_key;
        // The saved one-key flag, name and password are what LocalLogin and the login-server
        // request read back later.
        PlayerPrefs.SetInt("VelvovikHeiLongOneKey", msg.one_key ? 1 : 0);
        PlayerPrefs.SetString("VelvovikHeiLongAccount", msg.bind_name);
        PlayerPrefs.SetString("VelvovikHeiLongPwd", msg.platform_pass_word);
        PlayerPrefs.Save();
        // Stores the platform account as the user's uid, then reports a successful login through
        // LoginCallback.
        PlatformFactory.User.Uid = msg.platform_account;
        PlatformFactory.User.LoginCallback(true, null);
    }

    public void OnMsgRegisteredPlatformRes(msgRegisteredPlatformRes msg)
    {
        // Forwarded only when the result is OK.
        if (ResultOK(msg.result) && DelegateSyrimexRegister != null) DelegateSyrimexRegister(msg);
    }

    public void OnMsgBindPlatformRes(msgBindPlatformRes msg)
    {
        if (!ResultOK(msg.result)) return;
        // After a successful bind IsOneKey is false in memory; the flag in PlayerPrefs is left as
        // it was.
        IsOneKey = false;
        if (DelegateSyrimexBindAccount != null) DelegateSyrimexBindAccount();
    }

    public void OnMsgPlatformAccountListRes(msgPlatformAccountListRes msg)
    {
        // These three handlers pass the reply on without checking its result.
        if (DelegateSyrimexAccountList != null) DelegateSyrimexAccountList(msg);
    }

    public void OnMsgPassWordback(msgPasswordbackRes msg)
    {
        if (DelegateSyrimexPwdBack != null) DelegateSyrimexPwdBack(msg);
    }

    public void OnMsgModifyPassword(msgModifyPasswordRes msg)
    {
        if (DelegateSyrimexModifyPwd != null) DelegateSyrimexModifyPwd(msg);
    }

    public void OnMsgReqServerListRes(msgReqServerListRes msg)
    {
        // The list is replaced, not merged.
        ServerList = msg.server_list;
        ServerID = (uint)PlayerPrefs.GetInt("VelvovikHeiLongServerID");
        // Prefers the saved id, which is 0 when none was saved; if it is not listed, the first
        // server is chosen, so saved 7 with list [3, 5] picks 3, and an empty list keeps the saved
        // id.
        if (GetServer(ServerID) == null && ServerList.Count > 0) ServerID = ServerList[0].server_id;
    }
}
