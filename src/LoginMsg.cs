/*
 * Sends login-flow messages over the inherited NetSocket through one lazily created shared
 * instance. Device activation is a single send. A login request is sent first and then a loading
 * display is started for the LoginResponse type.
 */
using UnityEngine;
using clientmsg;

public class LoginMsg : NetSocket
{
    static LoginMsg s_instance = null;
    public static LoginMsg Instance
    {
        get
        {
            // The instance is built on the first read of Instance and reused on every later read.
            if (s_instance == null)
            {
                s_instance = new LoginMsg();
            }
            return s_instance;
        }
    }

	public void SendDeviceActive(string deviceId, string channel, string phoneType, string phoneVersion,string ad)
    {
        clientmsg.msgNotifyActiveDevice pMsg = new clientmsg.msgNotifyActiveDevice();
		pMsg.channel = channel;
		pMsg.udid = deviceId;
		pMsg.device = phoneType;
		pMsg.os = phoneVersion;
		pMsg.ad=ad;
        Send(pMsg);
    }

    public void SendLoginReq(string Name, string pwsd, string uid, string token, uint serverId, string channel, clientmsg.enumAccountType accountType = clientmsg.enumAccountType.enumAccountType_Player, string sdkVersion = "", bool isOnekey = false)
    {
        clientmsg.LoginRequest pMsg = new clientmsg.LoginRequest();
        pMsg.account_type = accountType;
        // Encoding to UTF-8 and decoding back gives the same text for well-formed strings. A lone
        // surrogate comes back as U+FFFD. A null password throws here, before anything is sent.
        byte[] bPwd = System.Text.Encoding.UTF8.GetBytes(pwsd);
        string strPwd = System.Text.Encoding.UTF8.GetString(bPwd);
        pMsg.pwd = strPwd;

        byte[] bName = System.Text.Encoding.UTF8.GetBytes(Name);
        string strName = System.Text.Encoding.UTF8.GetString(bName);
        System.Text.StringBuilder _nameString = new System.Text.StringBuilder();
        _nameString.Append(strName);
        pMsg.name = _nameString.ToString();

        pMsg.uid = uid;
        pMsg.token = token;
        pMsg.version = sdkVersion;
        pMsg.serverid = serverId;
        pMsg.platform = channel;
        pMsg.one_key = isOnekey;

        // The loading call comes after Send and is keyed by the reply type LoginResponse, with the
        // argument 15.
        Send(pMsg);
        SceneCommon.Instance.ShowLoading<LoginResponse>(15);
    }
}
