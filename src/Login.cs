/*
 * Drives the login screen as a chain of callbacks. Awake hides both panels and subscribes to the
 * socket states, the server messages and the platform login result, and OnDestroy removes each
 * subscription and closes both sockets. Start connects the center server and signs in either
 * through the Syrimex form on a relogin or through the platform. A platform sign-in asks for the
 * server list, deferred through m_IsPlatformLogin until the center socket connects; the list opens
 * the server form, Enter Game connects the login server, its LoginResponse hands over to the gate,
 * and ClientInit picks the next scene.
 */
using UnityEngine;
using clientmsg;

// The login scene: center server (account, server list), login server (session), then the game server.
public class Login : MonoBehaviour
{
    [SerializeField]
    private SyrimexLogin m_SyrimexLogin;
    [SerializeField]
    private GameObject m_ServerForm;
    [SerializeField]
    private UILabel m_ServerName;

    /// <summary>
    /// Set in Awake and cleared in OnDestroy, so it is null while no login scene is alive.
    /// </summary>
    public static Login Instance { get; private set; }
    /// <summary>
    /// True when the platform sign-in finished before the center socket connected; OnCenterState
    /// then sends the deferred server-list request.
    /// </summary>
    private bool m_IsPlatformLogin;

    void Awake()
    {
        Instance = this;
        m_SyrimexLogin.SetActiveEx(false);
        m_ServerForm.SetActiveEx(false);
        ServerMsg.Instance.DelegateOnState += OnCenterState;
        LoginMsg.Instance.DelegateOnState += OnLoginState;
        MessageDispatcher.msgReqServerListRes += OnMsgServerList;
        MessageDispatcher.LoginResponse += OnMsgLoginResponse;
        MessageDispatcher.ClientInit += OnMsgClientInit;
        PlatformFactory.User.On_LoginCallback += OnPlatformLogin;
    }

    void Start()
    {
        ServerMsg.Instance.Connect(CsharpSingleton<LoaderManager>.Instance.CenterServerIP, CsharpSingleton<LoaderManager>.Instance.CenterServerPort);
        // a Syrimex account that logged out signs in again with its account, not through the platform
        if (CsharpSingleton<LoginData>.Instance.IsReLogin)
        {
            CsharpSingleton<LoginData>.Instance.IsReLogin = false;
            LoginSyrimex();
        }
        else
        {
            PlatformFactory.User.Login();
        }
    }

    void Update()
    {
        // Both login-phase clients get their per-frame update here, and only while this scene is
        // alive.
        ServerMsg.Instance.Update();
        LoginMsg.Instance.Update();
    }

    void OnDestroy()
    {
        ServerMsg.Instance.DelegateOnState -= OnCenterState;
        LoginMsg.Instance.DelegateOnState -= OnLoginState;
        MessageDispatcher.msgReqServerListRes -= OnMsgServerList;
        MessageDispatcher.LoginResponse -= OnMsgLoginResponse;
        MessageDispatcher.ClientInit -= OnMsgClientInit;
        PlatformFactory.User.On_LoginCallback -= OnPlatformLogin;
        // Only the two login-phase sockets close with the scene; the gate connection in NetMsg is
        // left open.
        ServerMsg.Instance.CloseSocket();
        LoginMsg.Instance.CloseSocket();
        Instance = null;
    }

    public void LoginSyrimex()
    {
        m_SyrimexLogin.SetActiveEx(true);
        m_SyrimexLogin.InitStart(1);
    }

    private void OnCenterState(SocketState state)
    {
        if (state == SocketState.StateConnected)
        {
            // Replays any request parked by LoginData.AddReqEvent before the deferred server-list
            // request is sent.
            CsharpSingleton<LoginData>.Instance.OnCenterConnected();
            ServerMsg.Instance.SendMsgReqFunctionalManage();
            if (m_IsPlatformLogin) ServerMsg.Instance.SendServerList(true);
            // Cleared on each connect, so a deferred request is sent at most once.
            m_IsPlatformLogin = false;
        }
    }

    // Signed in on the platform (the SDK, or the Syrimex account): the server list comes from the center server.
    private void OnPlatformLogin(bool result)
    {
        // A failed sign-in does nothing here.
        if (!result) return;
        if (ServerMsg.Instance.GetSocketState() == SocketState.StateConnected) ServerMsg.Instance.SendServerList(true);
        else m_IsPlatformLogin = true;
    }

    private void OnMsgServerList(msgReqServerListRes msg)
    {
        m_SyrimexLogin.Close();
        m_ServerForm.SetActiveEx(true);
        // Shows the name of the current ServerID, which is empty when that id matches no listed
        // server.
        m_ServerName.SetTextEx(CsharpSingleton<LoginData>.Instance.GetServerName(CsharpSingleton<LoginData>.Instance.ServerID));
    }

    public void OnBtnSelectServer(string serverId)
    {
        // uint.Parse throws on text that is not a non-negative integer; an id missing from the
        // list blanks the name and makes Enter Game do nothing.
        CsharpSingleton<LoginData>.Instance.ServerID = uint.Parse(serverId);
        m_ServerName.SetTextEx(CsharpSingleton<LoginData>.Instance.GetServerName(CsharpSingleton<LoginData>.Instance.ServerID));
    }

    public void OnBtnEnterGame()
    {
        ServerListData server = CsharpSingleton<LoginData>.Instance.GetServer(CsharpSingleton<LoginData>.Instance.ServerID);
        // An id that is not in the list stops here with no message.
        if (server == null) return;
        // Saving the chosen id lets the next server list select it again.
        PlayerPrefs.SetInt("VelvovikHeiLongServerID", (int)server.server_id);
        PlayerPrefs.Save();
        LoginMsg.Instance.Connect(server.server_ip, (int)server.server_port);
        SceneCommon.Instance.ShowLoading("LoginServer");
    }

    private void OnLoginState(SocketState state)
    {
        if (state != SocketState.StateConnected) return;
        SceneCommon.Instance.HideLoading();
        LoginMsg.Instance.SendLoginReq(PlayerPrefs.GetString("VelvovikHeiLongAccount"), PlayerPrefs.GetString("VelvovikHeiLongPwd"),
            PlatformFactory.User.MosaicUid, string.Empty, CsharpSingleton<LoginData>.Instance.ServerID, PlatformFactory.Framework.Channel,
            PlatformFactory.User.AccountType, string.Empty, CsharpSingleton<LoginData>.Instance.IsOneKey);
    }

    private void OnMsgLoginResponse(LoginResponse msg)
    {
        CsharpSingleton<LoginData>.Instance.Session = msg.session;
        NetMsg.Instance.gateip = msg.gateip;
        NetMsg.Instance.gateport = (int)msg.gateport;
        // The login server is only needed for the session, so its socket closes before the gate
        // connection opens.
        LoginMsg.Instance.CloseSocket();
        NetMsg.Instance.Connect(NetMsg.Instance.gateip, NetMsg.Instance.gateport);
        SceneCommon.Instance.ShowLoading("GameServer");
    }

    private void OnMsgClientInit(ClientInit msg)
    {
        // A new character goes to role creation; any other result goes to the main city.
        if (msg.result == enumGetCharResult.Response_NewChar)
        {
            SceneCommon.Instance.LoadCreatRoleScene();
        }
        else
        {
            SceneCommon.Instance.LoadMainCity();
        }
    }
}
