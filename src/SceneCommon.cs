/*
 * Keeps one persistent scene object that pumps the network and prefab loaders every frame and owns
 * the shared popup layer: message boxes, floating tips, marquee notices, unlock and event tips,
 * hero showcases and a waiting spinner with timeout handling. Awake registers the singleton, keeps
 * the object across scene loads, subscribes to network, dispatcher and player-data events, and
 * starts loading the login scene. Update then drives each display queue in a fixed order. Most
 * displays are queued and released on timers so that bursts arrive one at a time: tips every 0.2
 * s, event tips every 3.5 s, and unlocks every 0.25 s of unscaled time. Marquee notices and hero
 * showcases instead wait on flags that their windows clear. ShowLoading names what is awaited,
 * HideLoading clears it when a matching reply arrives, and NetTimeout decides between retrying and
 * returning to login when the countdown runs out.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using clientmsg;

public class SceneCommon : MonoBehaviour
{
    /// <summary>
    /// Async load of the login scene, started in Awake. Update maps its progress onto the last
    /// fifth of the SceneStart bar. It is never cleared, so the bar keeps being fed whenever
    /// SceneStart.Instance exists.
    /// </summary>
    AsyncOperation m_LoadingLogin;
    #region 委托接口
    /// <summary>
    /// Pairs a tip label with its kind. The same objects move between the waiting queue and the
    /// idle pool. Only UpdateTips reads Type, to play the reward sound for TipsType.Reward.
    /// </summary>
    private sealed class LabelTips
    {
        public UILabel Label;
        public TipsType Type;

        public LabelTips()
        {
        }

        public LabelTips(UILabel label, TipsType type)
        {
            Label = label;
            Type = type;
        }
    }

    //委托timeout
    //bool false则退出游戏 或者return login
    // true则自动尝试
    public delegate void DelegateTimeout(bool repeat, string msg);

    // Show Tips
    private Queue<LabelTips> m_ShowTips = new Queue<LabelTips>();
    /// <summary>
    /// Pool of idle labels handed back through OnRewardFinished. ShowTips takes from here before
    /// instantiating another copy of m_LabelTips; m_ShowTips holds labels still waiting for their
    /// turn.
    /// </summary>
    private Queue<LabelTips> m_TipsQueue = new Queue<LabelTips>();
    /// <summary>
    /// Starts at the full 0.2 s interval, so the first tip queued after an idle spell appears on
    /// the very next frame instead of after a wait.
    /// </summary>
    private float totalTipTime = 0.2f;

    /// <summary>
    /// One FIFO per chat type, created by ShowNotice on first use. GetNotice reads only the HORN
    /// and SYS queues, HORN first.
    /// </summary>
    private Dictionary<enumChatType, Queue<string>> m_DicNoticesQueue = new Dictionary<enumChatType, Queue<string>>();

    //Show Shower Tips
    private Queue<int> m_HeroShowQueue = new Queue<int>();
    /// <summary>
    /// Unlock entries waiting for UpdateUnlock, which moves one into the grid every 0.25 s.
    /// </summary>
    private Queue<UnlockData> m_UnlockList = new Queue<UnlockData>();
    /// <summary>
    /// Starts at zero, unlike the tip timers, so even the first unlock waits a full 0.25 s.
    /// </summary>
    private float totalUnlockTime;

    #endregion

    /// <summary>
    /// Event ids pushed by the OnMessageShow...Tip handlers: 1 random boss, 2 secret shop, 3
    /// encounter, as mapped in UpdateEventTips.
    /// </summary>
    private Queue<int> m_ShowEvents = new Queue<int>();
    /// <summary>
    /// Starts at the full 3.5 s interval, so the first queued event tip shows at once. Later ones
    /// are spaced 3.5 s apart.
    /// </summary>
    private float eventTipTime = 3.5f;

    #region 组件

    [SerializeField]
    UILabel m_LabelTips;
    [SerializeField]
    MessageBox m_MessageBoxYesNo;
    [SerializeField]
    MessageBox m_MessageBoxDisconnect;
    [SerializeField]
    MessageBoxItem m_MessageBoxItem;
    [SerializeField]
    MessageBoxItems m_MessageBoxItems;
    [SerializeField]
    MessagePurchase m_MessageBoxPurchase;
    [SerializeField]
    MessageDecomposeHerosYseNo m_MessageDecomposeYseNo;
    
    [SerializeField]
    MessageEventTips m_MessageEventTips;
    [SerializeField]
    UnlockTipsGrid m_UnlockGrid;

    [SerializeField]
    MessageNotice m_MessageNotice;
    [SerializeField]
    MessageTeamLevelUp m_MessageTeamLevelUp;
    [SerializeField]
    MessageVIPLevelUp m_MessageVIPLevelUp;
    [SerializeField]
    UnityEngine.Camera _camera;
    //装备套装详解
    [SerializeField]
    UI_EquipeSet _EquipeSet;
    [SerializeField]
    private UISprite m_Loading;
    [SerializeField]
    private ShowHero _ShowHero;
    [SerializeField] private AudioClip m_AudioClipReward = null;

    [SerializeField] MessageBoxSign m_MessageBoxSign;
    [SerializeField] MessageBoxItem m_MessageBoxItemYesNo;
    [SerializeField] Accomplishment m_Accomplishment;
    [SerializeField] ItemController m_ItemController;
    [SerializeField] MessageBosJewelYesNo m_MessageBoxJewelYesNo;

    [SerializeField]
    private MessageBox m_MessageBoxMaxYesNo;
    [SerializeField] GameObject m_GameTipsCamera;

    [SerializeField]
    UI_ChangePlayerName m_ChangePlayerName;

    [SerializeField]
    MessageDecomposeHerosYseNo m_MessageDecomposeHeros;
    #endregion

    #region 变量

    /// <summary>
    /// Raised by OnNetTimeout and OnNetTimeoutReturnLogin with the retry choice and the name of the
    /// awaited message. This lets the code that sent the request resend it or give up.
    /// </summary>
    public DelegateTimeout DelegateOnTimeout;

    /// <summary>
    /// Set in Awake and cleared in OnDestroy, so Instance is null before the first Awake and after
    /// destruction. A second SceneCommon would overwrite it.
    /// </summary>
    static SceneCommon _instance;
    /// <summary>
    /// True from the moment a marquee notice is scheduled until OnMessageNotice runs. While set,
    /// UpdateNotices schedules nothing else.
    /// </summary>
    private bool IsNotice;

    /// <summary>
    /// True while a hero showcase is scheduled or on screen. OnFreeShowHero clears it so
    /// UpdateShowHero can start the next one.
    /// </summary>
    private bool IsShowHero;

    public UnityEngine.Camera Camera
    {
        get { return _camera; }
    }

    public static SceneCommon Instance
    {
        get { return _instance; }
    }
    #endregion

    #region MonoBehaviour

    /// <summary>
    /// Releases at most one queued tip per frame, spaced by 0.2 s. With deltaTime 0.05, a tip shown
    /// on frame 1 leaves the timer at 0.05; it reaches 0.2 after frame 4, so the next tip shows on
    /// frame 5, about 0.2 s later.
    /// </summary>
    private void UpdateTips()
    {
        if (m_ShowTips.Count > 0)
        {
            if (totalTipTime >= 0.2f)
            {
                // Subtracting instead of zeroing carries leftover time forward, so one long frame
                // does not push back the next tip.
                totalTipTime = totalTipTime - 0.2f;

                LabelTips tips = m_ShowTips.Dequeue();

                // The label must be active before its UIPlayTween plays, or the tween would run on
                // a hidden object.
                tips.Label.SetActiveEx(true);

                UIPlayTween _uiplay = tips.Label.GetComponent<UIPlayTween>();
                if (null != _uiplay)
                {
                    _uiplay.Play(true);
                }
                if (tips.Type == TipsType.Reward)
                {
                    NGUITools.PlaySound(m_AudioClipReward);
                }
            }
            totalTipTime = totalTipTime + Time.deltaTime;

        }
        else
        {
            // With the queue empty the timer is held at a full interval, so the next tip is not
            // delayed.
            totalTipTime = 0.2f;
        }
    }

    /// <summary>
    /// Same pacing scheme as UpdateTips with a 3.5 s interval. A frame releases one event at most,
    /// and an idle queue resets the timer so the next event shows at once.
    /// </summary>
    private void UpdateEventTips()
    {
        if (m_ShowEvents.Count > 0)
        {
            if (eventTipTime >= 3.5f)
            {
                eventTipTime = eventTipTime - 3.5f;

                int id = m_ShowEvents.Dequeue();
                // The id has already been dequeued here, so a missing event window drops that
                // event rather than retrying it.
                if (null == m_MessageEventTips) return;
                if (id == 1) m_MessageEventTips.InitRandomBossTip();
                else if (id == 2) m_MessageEventTips.InitSecretShop();
                else if (id == 3) m_MessageEventTips.InitEncounter();
                // Deactivating before activating makes Unity fire the window's disable and enable
                // again, even when an earlier event tip is still showing.
                m_MessageEventTips.SetActiveEx(false);
                m_MessageEventTips.SetActiveEx(true);
            }

            eventTipTime += Time.deltaTime;
        }
        else
        {
            eventTipTime = 3.5f;
        }
    }

    /// <summary>
    /// Runs once when the persistent object is created. The singleton is published first so
    /// handlers subscribed below can reach Instance.
    /// </summary>
    void Awake()
    {
        _instance = this;

        // The object survives every later scene load. That is why it can own the socket pump, the
        // popups and the coroutines that change scenes.
        DontDestroyOnLoad(gameObject);

        // Init
        m_MessageNotice.DelagateNotice += OnMessageNotice;
        // The unlock grid starts empty with OnInitUnlockTips as the callback that fills each
        // inserted item.
        m_UnlockGrid.Init(null, OnInitUnlockTips);

        CsharpSingleton<PSMusicManager>.Instance.Play("dengluV3");

        // The login scene starts loading asynchronously here; Update reports its progress.
        m_LoadingLogin = Application.LoadLevelAsync("LoginScene");

        // Socket state changes go to OnConnectGame, which sends the game login on connect and
        // offers reconnect on disconnect.
        NetMsg.Instance.DelegateOnState += OnConnectGame;

        MessageDispatcher.msgCloseUser += OnMsgClose;
        MessageDispatcher.msgNotifyBan += OnMsgNotifyBan;

        PlayerData.DelegateUpdateArrayExp += OnMessageTeamLevelUp;
        PlayerData.DelegateVIPLevelUp += OnMessageVIPLevelUp;
        PlayerData.DelegateSecretShop += OnMessageShowSecretShopTip;
        PlayerData.DelegateRandomBoss += OnMessageShowRandomBossTip;
        EncounterData.DelegateRivalCome += OnMessageShowEncounterTip;

        MessageDispatcher.msgUserOperateItemRes += OnMsgItemOperate;

        MessageDispatcher.msgAckNormalMonthCardAward += OnMsgReceive;
    }

    /// <summary>
    /// Sends an exit and closes the socket only if it is still connected, then clears the
    /// singleton.
    /// </summary>
    void OnDestroy()
    {
        if (NetMsg.Instance.GetSocketState() == SocketState.StateConnected)
        {
            NetMsg.Instance.SendExitGame();
            NetMsg.Instance.CloseSocket();
        }
        _instance = null;
    }

    /// <summary>
    /// Frame pump: the network comes first, so handlers fired this frame can queue tips, notices or
    /// unlocks that the following Update* calls release in the same frame.
    /// </summary>
    void Update()
    {

        NetMsg.Instance.Update();
        CsharpSingleton<PSLoadPrefab>.Instance.Update();
        UpdateTips();
        UpdateUnlock();
        UpdateNotices();
        UpdateShowHero();
        UpdateLoading();
        UpdateEventTips();

        // The guild boss refresh runs only every 30th frame, not every frame.
        if (Time.frameCount % 30 == 0)
        {
            CsharpSingleton<ChatData>.Instance.UpdateGuildBoss();
        }
        if (m_LoadingLogin != null && null != SceneStart.Instance)
        {
            // Maps login-scene progress into the last fifth of the bar: progress 0.5 gives 0.8 +
            // 0.2 × 0.5 = 0.9.
            SceneStart.Instance.FillAmount(0.8f + 0.2f * m_LoadingLogin.progress, CsharpSingleton<DataLoad>.Instance.GetClientTips("SceneCommon1"));
        }

        // The back/escape key hands control to the platform's Exit.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            PlatformFactory.User.Exit();
        }
    }
    #endregion

    #region UI管理
    /// <summary>
    /// 隐藏此组件上所有的窗口对象编辑器中
    /// </summary>
    public void Hide()
    {
        // LoadMainCity and LoadEctype call this before changing scenes. m_Loading is turned off
        // through its parent, the same object ShowLoading turns on.
        m_MessageBoxYesNo.SetActiveEx(false);
        m_MessageBoxDisconnect.SetActiveEx(false);
        m_MessageBoxItem.SetActiveEx(false);
        m_MessageBoxItems.SetActiveEx(false);
        m_MessageBoxPurchase.SetActiveEx(false);
        m_UnlockGrid.SetActiveEx(false);
        m_MessageTeamLevelUp.SetActiveEx(false); //玩家升级面板
        _EquipeSet.SetActiveEx(false);
        m_Loading.SetParentActiveEx(false);
        _ShowHero.SetActiveEx(false);
        m_MessageBoxSign.SetActiveEx(false);
        m_MessageBoxItemYesNo.SetActiveEx(false);
        m_MessageDecomposeYseNo.SetActiveEx(false);
        m_Accomplishment.SetActiveEx(false);
        m_MessageNotice.SetActiveEx(false);
        m_ItemController.SetActiveEx(false);
        m_MessageBoxJewelYesNo.SetActiveEx(false);
        m_ChangePlayerName.SetActiveEx(false);
        m_MessageDecomposeHeros.SetActiveEx(false);
    }

    #endregion

    #region kick out


    /// <summary>
    /// Handles socket state changes from NetMsg. States other than connected and disconnected are
    /// ignored.
    /// </summary>
    private void OnConnectGame(SocketState state)
    {
        if (state == SocketState.StateConnected)
        {
            // HideLoading with no argument always hides, which ends the "GameServer" wait started
            // by OnMsgBoxDisconnect.
            HideLoading();

            // The first argument is true when no Login instance exists.
            NetMsg.Instance.SendLoginGame(Login.Instance == null, PlatformFactory.User.MosaicUid, 
                        PlatformFactory.Framework.Channel, PlatformFactory.Framework.DeviceID, 
                        PlatformFactory.Framework.Advertiser, CsharpSingleton<LoginData>.Instance.ServerID);

            // Player data is destroyed after the login request has been sent.
            PlayerData.Destroy();
        }
        else if (state == SocketState.StateDisconnect)
        {
            HideLoading();
            // The disconnect box style depends on time since NetMsg.LastTime. For example, 12
            // minutes gives the SceneCommon2 text with yesStyle false, while 3 minutes gives
            // SceneCommon3 with yesStyle true. Both answers go to OnMsgBoxDisconnect.
            if ((DateTimeHelper.Now - NetMsg.Instance.LastTime).TotalMinutes > 10)
            {
                OpenDisconnectBox(CsharpSingleton<DataLoad>.Instance.GetClientTips("SceneCommon2"), false, OnMsgBoxDisconnect);
            }
            else
            {
                OpenDisconnectBox(CsharpSingleton<DataLoad>.Instance.GetClientTips("SceneCommon3"), true, OnMsgBoxDisconnect);
            }
        }
    }

    private void OnMsgClose(msgCloseUser msg)
    {
        // The socket is closed before the box opens, so nothing more is exchanged with the server
        // while the player reads the reason.
        NetMsg.Instance.CloseSocket();

        string reason = string.Empty;
        // A repeat close reason gets its own text; any other reason shares the SceneCommon5 text.
        if (msg.eReason == msgCloseUser.EReason.eReason_repeat)
        {
            reason = CsharpSingleton<DataLoad>.Instance.GetClientTips("SceneCommon4");
        }
        else
        {
            reason = CsharpSingleton<DataLoad>.Instance.GetClientTips("SceneCommon5");
        }

        OpenDisconnectBox(reason, false, OnMsgBoxKicked);
    }

    /// <summary>
    /// The answer is ignored: whichever button is pressed, the platform user is logged out and an
    /// Exit role submission is sent.
    /// </summary>
    private void OnMsgBoxKicked(bool yes, object param)
    {
        PlatformFactory.User.Logout();
        PlatformFactory.User.SubmitLoginGameRole(PlatformSubmitType.Exit);
    }

    private void OnMsgNotifyBan(msgNotifyBan msg)
    {
        NetMsg.Instance.CloseSocket();
        // The remaining ban time is divided by 60 before it is formatted into the SceneCommon6
        // text. The player can only log out afterwards.
        OpenDisconnectBox(string.Format(CsharpSingleton<DataLoad>.Instance.GetClientTips("SceneCommon6"), msg.ban_time_remain / 60), false, OnMsgBoxKicked);
    }

    //充值奖励
    void OnMsgReceive(msgAckNormalMonthCardAward msg)
    {
        // Looks up the payment entry for the current inner channel. When none exists, no reward
        // tip is shown.
        Pay p = CsharpSingleton<DataLoad>.Instance.GetPayFromMonthCard(PlatformFactory.Framework.InnerChannel);
        if (p == null) return;
       
        // The payment's Send amount is shown through the diamond slot of ShowReward.
        ShowReward(null, 0, 0, 0, 0, p.Send);
    }
    //断线连接
    private void OnMsgBoxDisconnect(bool yes, object param)
    {
        // Yes reconnects to the stored gate address; No logs the player out.
        if (yes)
        {
            // "GameServer" is on NetTimeout's auto-retry list. A reconnect that stalls for 15 s
            // therefore restarts the spinner by itself until the third timeout in a row. The 0.1 s
            // delay makes the spinner visible almost at once.
            ShowLoading("GameServer", 15f, 0.1f);
            NetMsg.Instance.Connect(NetMsg.Instance.gateip, NetMsg.Instance.gateport);
        }
        else
        {
            PlayerData.Instance.Logout();
        }
    }



    #endregion 

    #region 物品使用返回
    /// <summary>
    /// Answers to item sell and use requests. Any other operation type, or an item id missing from
    /// DataLoad, shows nothing.
    /// </summary>
    private void OnMsgItemOperate(msgUserOperateItemRes msg)
    {
        if (msg == null) return;

        if (msg.type == ItemUseType.ItemUseType_SELL)
        {
            //出售
            ItemData data = CsharpSingleton<DataLoad>.Instance.GetItemData((int)msg.item_id);
            if (data == null) return;
            // Selling shows the money gained as price times count; for example price 50 and 3
            // items give a 150 money tip.
            int money = data.Price * (int)msg.item_num;
                        
            ShowReward(null, money, 0, 0, 0, 0);
        }
        else if (msg.type == ItemUseType.ItemUseType_USE)
        {
            //使用
            ItemData data = CsharpSingleton<DataLoad>.Instance.GetItemData((int)msg.item_id);
            if (data == null) return;
            // The total effect is SpecialValue times the count, cut to an int. For example 20 × 2
            // gives 40. Kinds other than the three below get no tip.
            int value = (int)(data.SpecialValue * msg.item_num);
            if (data.Kind == ItemType.ActionItem)
            {
                ShowTips(StringHelper.FormatEx(CsharpSingleton<DataLoad>.Instance.GetClientTips("SceneCommon8"), value));
            }

            if (data.Kind == ItemType.COCActionPackage)
            {
                // COC action is raised locally by the same amount the tip reports.
                COCData.Instance.Action = COCData.Instance.Action + value;

                ShowTips(StringHelper.FormatEx(CsharpSingleton<DataLoad>.Instance.GetClientTips("SceneCommon7"), value));
            }

            if (data.Kind == ItemType.ProduceActionPackage)
            {
                // Farm energy is raised only when produce info has been loaded, but the tip shows
                // either way.
                if (CsharpSingleton<FarmData>.Instance.m_ProduceInfo != null)
                {
                    CsharpSingleton<FarmData>.Instance.m_ProduceInfo.energy = CsharpSingleton<FarmData>.Instance.m_ProduceInfo.energy + (uint)value;
                }

                ShowTips(StringHelper.FormatEx(CsharpSingleton<DataLoad>.Instance.GetClientTips("SceneCommon9"), value));
            }
        }
    }

    #endregion

    #region 进入场镜
    /// <summary>
    /// Each overload starts its coroutine on this persistent object, so the sequence keeps running
    /// while the city scene replaces the current one.
    /// </summary>
    public void ReturnCityAndOpenUI(UIFlag flag, object exData = null)
    {
        StartCoroutine(ReturnCityToUI(flag, exData));
    }

    public void ReturnCityAndOpenUI(UIFlag flag, UIFlag flag2, object exData1, object exData2)
    {
        StartCoroutine(ReturnCityToUI(flag, flag2, exData1, exData2));
    }

    public void ReturnCityAndOpenUI(UIFlag flag, UIFlag flag2, UIFlag flag3, object exData1, object exData2, object exData3)
    {
        StartCoroutine(ReturnCityToUI(flag, flag2, flag3, exData1, exData2, exData3));
    }

    /// <summary>
    /// Same as ReturnCityAndOpenUI but through the scene named "Empty", which does not wait for
    /// MainCity.
    /// </summary>
    public void ReturnEmptyAndOpenUI(UIFlag flag, object exData = null)
    {
        StartCoroutine(ReturnEmptyToUI(flag, exData));
    }

    public void ReturnEmptyAndOpenUI(UIFlag flag, UIFlag flag2, object exData1, object exData2)
    {
        StartCoroutine(ReturnEmptyToUI(flag, flag2, exData1, exData2));
    }

    public void ReturnEmptyAndOpenUI(UIFlag flag, UIFlag flag2, UIFlag flag3, object exData1, object exData2, object exData3)
    {
        StartCoroutine(ReturnEmptyToUI(flag, flag2, flag3, exData1, exData2, exData3));
    }

    /// <summary>
    /// Loads the camp's main city through the UI_Load screen, then keeps waiting until
    /// MainCity.Instance exists. UIs opened afterwards can then rely on the city being set up.
    /// </summary>
    IEnumerator ReturnCity()
    {
        // The LM camp gets "Ectype_0100_lm" and every other camp gets "Ectype_0200_bl", the same
        // choice LoadMainCity makes.
        string mainCityName = PlayerData.Instance.Camp == enumCampType.ENUM_CAMPTYPE_LM ? "Ectype_0100_lm" : "Ectype_0200_bl";
        var itor = SceneSingleton<UI_Load>.Instance.LoadingCoroutine(mainCityName);
        // Stepping the inner enumerator by hand means every step costs exactly one frame. Whatever
        // the loader yields, such as an async operation, is not awaited by Unity.
        while (itor.MoveNext())
        {
            yield return null;
        }

        while (null == MainCity.Instance)
        {
            yield return null;
        }
    }

    /// <summary>
    /// Loads "Empty" through the UI_Load screen and finishes as soon as the loader's enumerator
    /// ends.
    /// </summary>
    IEnumerator ReturnEmpty()
    {
        var itor = SceneSingleton<UI_Load>.Instance.LoadingCoroutine("Empty");
        while (itor.MoveNext())
        {
            yield return null;
        }
    }

    /// <summary>
    /// Scene first, then the UI, then the load screen is hidden, so the player never sees the city
    /// without the requested window.
    /// </summary>
    IEnumerator ReturnCityToUI(UIFlag flag, object exData)
    {
        var itor = ReturnCity();
        while (itor.MoveNext())
        {
            yield return null;
        }

        // The variable is reused for UIManager's OpenUI enumerator, which is stepped the same
        // frame-by-frame way.
        itor = CsharpSingleton<UIManager>.Instance.OpenUI(flag, exData);
        while (itor.MoveNext())
        {
            yield return null;
        }

        SceneSingleton<UI_Load>.Instance.Hide();
    }

    /// <summary>
    /// Two-UI version: flag opens fully before flag2 starts, and the load screen stays up until
    /// both are open.
    /// </summary>
    IEnumerator ReturnCityToUI(UIFlag flag, UIFlag flag2, object exData1, object exData2)
    {
        var itor = ReturnCity();
        while (itor.MoveNext())
        {
            yield return null;
        }

        itor = CsharpSingleton<UIManager>.Instance.OpenUI(flag, exData1);
        while (itor.MoveNext())
        {
            yield return null;
        }

        itor = CsharpSingleton<UIManager>.Instance.OpenUI(flag2, exData2);
        while (itor.MoveNext())
        {
            yield return null;
        }

        SceneSingleton<UI_Load>.Instance.Hide();
    }

    /// <summary>
    /// Three-UI version: the windows open strictly in order flag, flag2, flag3 before the load
    /// screen is hidden.
    /// </summary>
    IEnumerator ReturnCityToUI(UIFlag flag, UIFlag flag2, UIFlag flag3, object exData1, object exData2, object exData3)
    {
        var itor = ReturnCity();
        while (itor.MoveNext())
        {
            yield return null;
        }

        itor = CsharpSingleton<UIManager>.Instance.OpenUI(flag, exData1);
        while (itor.MoveNext())
        {
            yield return null;
        }

        itor = CsharpSingleton<UIManager>.Instance.OpenUI(flag2, exData2);
        while (itor.MoveNext())
        {
            yield return null;
        }

        itor = CsharpSingleton<UIManager>.Instance.OpenUI(flag3, exData3);
        while (itor.MoveNext())
        {
            yield return null;
        }

        SceneSingleton<UI_Load>.Instance.Hide();
    }

    /// <summary>
    /// Like ReturnCityToUI, but the load goes to "Empty" and does not wait for MainCity.
    /// </summary>
    IEnumerator ReturnEmptyToUI(UIFlag flag, object exData)
    {
        var itor = ReturnEmpty();
        while (itor.MoveNext())
        {
            yield return null;
        }

        itor = CsharpSingleton<UIManager>.Instance.OpenUI(flag, exData);
        while (itor.MoveNext())
        {
            yield return null;
        }

        SceneSingleton<UI_Load>.Instance.Hide();
    }

    /// <summary>
    /// Two UIs opened in order over the "Empty" scene; the load screen is hidden after the second.
    /// </summary>
    IEnumerator ReturnEmptyToUI(UIFlag flag, UIFlag flag2, object exData1, object exData2)
    {
        var itor = ReturnEmpty();
        while (itor.MoveNext())
        {
            yield return null;
        }

        itor = CsharpSingleton<UIManager>.Instance.OpenUI(flag, exData1);
        while (itor.MoveNext())
        {
            yield return null;
        }

        itor = CsharpSingleton<UIManager>.Instance.OpenUI(flag2, exData2);
        while (itor.MoveNext())
        {
            yield return null;
        }

        SceneSingleton<UI_Load>.Instance.Hide();
    }

    /// <summary>
    /// Three UIs opened in order over the "Empty" scene; the load screen is hidden after the third.
    /// </summary>
    IEnumerator ReturnEmptyToUI(UIFlag flag, UIFlag flag2, UIFlag flag3, object exData1, object exData2, object exData3)
    {
        var itor = ReturnEmpty();
        while (itor.MoveNext())
        {
            yield return null;
        }

        itor = CsharpSingleton<UIManager>.Instance.OpenUI(flag, exData1);
        while (itor.MoveNext())
        {
            yield return null;
        }

        itor = CsharpSingleton<UIManager>.Instance.OpenUI(flag2, exData2);
        while (itor.MoveNext())
        {
            yield return null;
        }

        itor = CsharpSingleton<UIManager>.Instance.OpenUI(flag3, exData3);
        while (itor.MoveNext())
        {
            yield return null;
        }

        SceneSingleton<UI_Load>.Instance.Hide();
    }

    /// <summary>
    /// 进入新手村
    /// </summary>
    public void LoadNoviceCamp()
    {
        int ectypeId;

        // The LM camp uses ectype 51004 and any other camp uses 51003.
        if (PlayerData.Instance.Camp == enumCampType.ENUM_CAMPTYPE_LM)
            ectypeId = 51004;
        else
            ectypeId = 51003;

        Ectype ectype = CsharpSingleton<DataLoad>.Instance.GetEctype(ectypeId);

        // When no Ectype data exists for the id, nothing changes: neither the global id nor the
        // scene.
        if (ectype == null) return;

        // The global ectype id is set before loading starts, so the loading flow sees the new id.
        CsharpSingleton<GlobalSet>.Instance.EctypeId = ectypeId;

        LoadEctype(ectype.mapResourse);
    }

    /// <summary>
    /// 进入主城
    /// </summary>
    public void LoadMainCity()
    {
        // Open popups are closed before the camp's city loads through LoadScene.
        Hide();
        if (PlayerData.Instance.Camp == enumCampType.ENUM_CAMPTYPE_LM)
            LoadScene("Ectype_0100_lm");
        else
            LoadScene("Ectype_0200_bl");
    }

    /// <summary>
    /// Runs UI_Load's loading enumerator one step per frame, then hides the load screen once it
    /// finishes.
    /// </summary>
    IEnumerator LoadUICoroutine(string scene)
    {
        var iter = SceneSingleton<UI_Load>.Instance.LoadingCoroutine(scene);
        while (iter.MoveNext())
        {
            yield return null;
        }
        SceneSingleton<UI_Load>.Instance.Hide();
    }

    /// <summary>
    /// loadingUI界面函数
    /// </summary>
    /// <param name="sceneName"></param>
    public void LoadScene(string sceneName)
    {
        // Runs on this persistent object, so the coroutine survives the scene it replaces.
        StartCoroutine(LoadUICoroutine(sceneName));
    }

    //进入新手登陆场景
    public void LoadNoviceLoginScene()
    {
        // Goes through SceneLoader's LoadEctype rather than UI_Load, and popups are not hidden
        // first.
        StartCoroutine(CsharpSingleton<SceneLoader>.Instance.LoadEctype("NoviceLoginScene"));
    }

    ///进入捏脸场景
    public void LoadCreatRoleScene()
    {
        StartCoroutine(CsharpSingleton<SceneLoader>.Instance.LoadEctype("CreateRoleScene"));
    }

    /// <summary>
    /// 进入副本
    /// </summary>
    /// <param name="scene"></param>
    public void LoadEctype(string scene)
    {
        // Unlike LoadScene, this hands the scene straight to UI_Load.Loading without a coroutine
        // here and without a Hide call afterwards.
        Hide();
        SceneSingleton<UI_Load>.Instance.Loading(scene);
    }

    #endregion

    #region 动态加载角色

    /// <summary>
    /// Instantiates models for the local player's leader and the retinue heroes listed in array,
    /// adding a LoadParams for each to dicBattles under its hero index. Indexes already present are
    /// skipped, so calling again does not duplicate models. Any failed lookup or missing bone or
    /// effect returns from the whole method, so later entries are not loaded.
    /// </summary>
    public void LoadBattlers(Dictionary<int, LoadParams> dicBattles, List<int> array, CHero curMaster, bool isPvp = false)
    {
        if (dicBattles == null) return;
        if (array == null) return;
        if (curMaster == null) return;

        // The leader's LoadParams takes its upTime from the PvP or PvE formation, depending on
        // isPvp.
        LoadParams master = GetMaster(curMaster, PlayerData.Instance, isPvp);
        if (master == null) return;

        if (!dicBattles.ContainsKey(master.index))
        {
            Job job = CsharpSingleton<DataLoad>.Instance.GetJob(master.jobId);
            if (job == null) return;
            GameObject role = CsharpSingleton<PSLoadPrefab>.Instance.InstantiateModel(job.Model);
            if (null == role) return;
            role.name = job.Model;

            // objRole is assigned right after instantiation, before the attachments below.
            master.objRole = role;

            // Scale comes from the Job table entry for the hero's profession.
            role.MulLocalScale(job.Scale);
            // The indicator effect is parented only to the leader's model, never to a retinue
            // model.
            GameObject indicate = CsharpSingleton<PSLoadPrefab>.Instance.InstantiateEffect("zhujuebiaoshi"); //特效指示
            if (null == indicate) return;
            indicate.transform.InitParentAndTransform(role.transform);

            EquipData _Equip = CsharpSingleton<DataLoad>.Instance.GetEquipData(PlayerData.Instance.WingID);
            // The wing model is attached only when the wing id has equip data and the player has
            // wings shown.
            if (_Equip != null && PlayerData.Instance.ShowWing)
            {
                // Wings and amulet effects both hang under the "Bip01 Spine1" bone found by
                // GetBestAllChild.
                var _Root = role.transform.GetBestAllChild("Bip01 Spine1");
                if (null == _Root) return;
                var objWing = CsharpSingleton<PSLoadPrefab>.Instance.InstantiateModel(_Equip.Model);
                if (null == objWing) return;
                objWing.transform.InitParentAndTransform(_Root);
            }

            //isLoad装备法宝模型
            if (curMaster.m_lstAmuletInfo.Count != 0)
            {
                var AmuletRoot = role.transform.GetBestAllChild("Bip01 Spine1");
                if (null == AmuletRoot) return;
                var objAmulet = CsharpSingleton<PSLoadPrefab>.Instance.InstantiateEffect("TX_shenqibiaoshi");
                if (null == objAmulet) return;
                objAmulet.name = "AmuletEffect";
                objAmulet.transform.InitParentAndTransform(AmuletRoot);
                // The amulet effect is turned 90 degrees about z relative to the bone.
                objAmulet.transform.localEulerAngles = new Vector3(0, 0, 90);
                objAmulet.SetActiveEx(true);
            }

            dicBattles.Add(master.index, master);
        }

        for (int i = 0; i < array.Count; i++)
        {
            // Each entry of array is a hero index looked up with 0 as the second argument. A
            // missing hero ends the method here.
            var retinueHero = PlayerData.Instance.GetRetinueFromIndex(array[i], 0);
            if (retinueHero == null) return;
            LoadParams retinue = GetRetinue(retinueHero, PlayerData.Instance, isPvp);
            if (retinue == null) return;
            if (!dicBattles.ContainsKey(retinue.index))
            {
                Job job = CsharpSingleton<DataLoad>.Instance.GetJob(retinue.jobId);
                if (job == null) return;
                GameObject role = CsharpSingleton<PSLoadPrefab>.Instance.InstantiateModel(job.Model);
                if (null == role) return;
                role.name = job.Model;
                retinue.objRole = role;
                role.MulLocalScale(job.Scale);
                //isLoad装备法宝模型
                if (PlayerData.Instance.GetRetinueFromIndex(array[i], 0).m_lstAmuletInfo.Count != 0)
                {
                    var AmuletRoot = role.transform.GetBestAllChild("Bip01 Spine1");
                    if (null == AmuletRoot) return;
                    var objAmulet = CsharpSingleton<PSLoadPrefab>.Instance.InstantiateEffect("TX_shenqibiaoshi");
                    if (null == objAmulet) return;
                    objAmulet.name = "AmuletEffect";
                    objAmulet.transform.InitParentAndTransform(AmuletRoot);
                    objAmulet.transform.localEulerAngles = new Vector3(0, 0, 90);
                    objAmulet.SetActiveEx(true);
                }
                // The retinue is recorded only after its model and optional amulet effect are set
                // up.
                dicBattles.Add(retinue.index, retinue);
            }
        }
    }

    /// <summary>
    /// Loads another player's leader and arena heroes. The model setup matches the overload above,
    /// but the retinue lookup goes through cPlayer.ArenaArray and PvPArray.
    /// </summary>
    public void LoadBattlers(Dictionary<int, LoadParams> dicBattlers, CPlayer cPlayer, CHero curMaster, bool isPvp = false)
    {
        LoadParams master = GetMaster(curMaster, cPlayer, isPvp);
        if (master == null) return;

        if (!dicBattlers.ContainsKey(master.index))
        {
            Job job = CsharpSingleton<DataLoad>.Instance.GetJob(master.jobId);
            if (job == null) return;
            GameObject role = CsharpSingleton<PSLoadPrefab>.Instance.InstantiateModel(job.Model);
            if (null == role) return;
            role.name = job.Model;
            role.MulLocalScale(job.Scale);
            GameObject indicate = CsharpSingleton<PSLoadPrefab>.Instance.InstantiateEffect("zhujuebiaoshi"); //特效指示
            if (null == indicate) return;
            indicate.transform.InitParentAndTransform(role.transform);

            {
                EquipData _Equip = CsharpSingleton<DataLoad>.Instance.GetEquipData(cPlayer.WingID);
                if (_Equip != null && cPlayer.ShowWing)
                {
                    var _Root = role.transform.GetBestAllChild("Bip01 Spine1");
                    if (null == _Root) return;
                    var objWing = CsharpSingleton<PSLoadPrefab>.Instance.InstantiateModel(_Equip.Model);
                    if (null == objWing) return;
                    objWing.transform.InitParentAndTransform(_Root);
                }
            }

            //主角装备的法宝特效
            if (curMaster.m_lstAmuletInfo.Count != 0)
            {
                var AmuletRoot = role.transform.GetBestAllChild("Bip01 Spine1");
                if (null == AmuletRoot) return;
                var objAmulet = CsharpSingleton<PSLoadPrefab>.Instance.InstantiateEffect("TX_shenqibiaoshi");
                if (null == objAmulet) return;
                objAmulet.name = "AmuletEffect";
                objAmulet.transform.InitParentAndTransform(AmuletRoot);
                objAmulet.transform.localEulerAngles = new Vector3(0, 0, 90);
                objAmulet.SetActiveEx(true);
            }

            // Here objRole and the dictionary entry are set only after every attachment step
            // succeeds.
            master.objRole = role;
            dicBattlers.Add(master.index, master);
        }

        // Each ArenaArray value supplies a HeroIndex, which is looked up within cPlayer's PvP
        // formation.
        foreach (var item in cPlayer.ArenaArray)
        {
            var curHero = cPlayer.GetRetinueFromIndex(item.Value.HeroIndex, cPlayer.PvPArray);
            // Missing heroes, data or models skip to the next arena entry. A missing bone or
            // effect in the amulet step below returns from the method instead.
            if (curHero == null) continue;

            LoadParams retinue = GetRetinue(curHero, cPlayer, isPvp);
            if (retinue == null) continue;

            if (dicBattlers.ContainsKey(retinue.index)) continue;

            Job job = CsharpSingleton<DataLoad>.Instance.GetJob(retinue.jobId);
            if (job == null) continue;
            GameObject role = CsharpSingleton<PSLoadPrefab>.Instance.InstantiateModel(job.Model);
            if (null == role) continue;
            role.name = job.Model;

            retinue.objRole = role;

            role.MulLocalScale(job.Scale);
            if (curHero.m_lstAmuletInfo.Count != 0)
            {
                var AmuletRoot = role.transform.GetBestAllChild("Bip01 Spine1");
                if (null == AmuletRoot) return;
                var objAmulet = CsharpSingleton<PSLoadPrefab>.Instance.InstantiateEffect("TX_shenqibiaoshi");
                if (null == objAmulet) return;
                objAmulet.name = "AmuletEffect";
                objAmulet.transform.InitParentAndTransform(AmuletRoot);
                objAmulet.transform.localEulerAngles = new Vector3(0, 0, 90);
                objAmulet.SetActiveEx(true);
            }

            dicBattlers.Add(retinue.index, retinue);

        }
    }

    /// <summary>
    /// Builds an unloaded LoadParams for a leader; objRole stays null until LoadBattlers fills it.
    /// </summary>
    public LoadParams GetMaster(CHero master, CPlayer cPlayer, bool isPvp)
    {
        LoadParams lobj = new LoadParams();
        lobj.index = (int)master.Index;
        lobj.objRole = null;
        lobj.isMaster = true;
        lobj.jobId = (int)master.Profession;
        lobj.roleType = RoleType.Leader;

        // isPvp picks the PvP or the PvE formation. The hero's upTime is copied only when the hero
        // is in that formation; otherwise LoadParams keeps its default.
        int useFormationId = isPvp ? cPlayer.PvPArray : cPlayer.PvEArray;
        var cFormation = cPlayer.GetFormationFromHeroIndex(useFormationId, lobj.index);
        if (cFormation != null)
        {
            lobj.upTime = cFormation.UpTime;
        }

        return lobj;
    }

    /// <summary>
    /// Same as GetMaster but marked as a retinue, with isMaster false and RoleType.Retinue.
    /// </summary>
    public LoadParams GetRetinue(CHero retinue, CPlayer cPlayer, bool isPvp)
    {
        LoadParams lobj = new LoadParams();
        lobj.index = (int)retinue.Index;
        lobj.objRole = null;
        lobj.isMaster = false;
        lobj.jobId = (int)retinue.Profession;
        lobj.roleType = RoleType.Retinue;

        int useFormationId = isPvp ? cPlayer.PvPArray : cPlayer.PvEArray;
        var cFormation = cPlayer.GetFormationFromHeroIndex(useFormationId, lobj.index);
        if (cFormation != null)
        {
            lobj.upTime = cFormation.UpTime;
        }

        return lobj;
    }

    /// <summary>
    /// Reorders a battler dictionary by rebuilding it. The values are sorted, the dictionary is
    /// cleared and the entries are inserted again in sorted order. InitPos then walks Keys in
    /// enumeration order to place them.
    /// </summary>
    public void SortPos(Dictionary<int, LoadParams> PlayerList)
    {
        List<LoadParams> loadParams = new List<LoadParams>(PlayerList.Values);
        // List.Sort with no comparer uses LoadParams' own comparison, and throws if LoadParams is
        // not comparable.
        loadParams.Sort();
        PlayerList.Clear();
        foreach (var item in loadParams)
        {
            PlayerList.Add(item.index, item);
        }
    }

    /// <summary>
    /// 调整角色位置
    /// </summary>
    public void InitPos(List<Vector3> pos, Dictionary<int, LoadParams> PlayerList)
    {
        // The nth key in enumeration order gets pos[n] and is activated. With 3 positions and 5
        // battlers, the last two are neither moved nor activated.
        int num = 0;
        foreach (var index in PlayerList.Keys)
        {
            if (num < pos.Count)
            {
                PlayerList[index].objRole.transform.position = pos[num];
                PlayerList[index].objRole.SetActiveEx(true);
            }
            num++;
        }
    }

    #endregion

    #region 通用信息窗口
    /// <summary>
    /// 打开窗体
    /// </summary>
    /// <param name="text">内容</param>
    /// <param name="callback">回调函数中的剩余量</param>
    /// <param name="param">参数</param>
    public void OpenMessageBox(string text, MessageBox.DelegateObject callback = null, object param = null)
    {
        // A null text is ignored. This variant passes false as yesStyle and allows a null
        // callback, unlike OpenMessageBoxYesNo.
        if (text == null) return;

        if (null != m_MessageBoxYesNo)
        {
            m_MessageBoxYesNo.SetActiveEx(true);
            m_MessageBoxYesNo.SetText(text, false, callback, param);
        }
    }

    public void OpenMessageBoxJewelYesNo(string text, string des, MessageBosJewelYesNo.DelegateObject callback, object parm)
    {
        // Text and callback are both required, or nothing opens.
        if (text == null) return;
        if (callback == null) return;
        if (null == m_MessageBoxJewelYesNo) return;
        m_MessageBoxJewelYesNo.SetActiveEx(true);
        m_MessageBoxJewelYesNo.SetText(text, des, true, callback, parm);
    }

    /// <summary>
    /// Shows the sign-in box with an item and count, then sets its labels from the double and
    /// second-sign flags. The parm argument is not used.
    /// </summary>
    public void OpenMessageBoxSign(int itemID, int ItemNum, bool doubel, bool cansigntwo, object parm = null)
    {
        if (null == m_MessageBoxSign) return;
        m_MessageBoxSign.SetActiveEx(true);
        m_MessageBoxSign.SetItem(itemID, ItemNum);
        m_MessageBoxSign.SetLabel(doubel, cansigntwo);
    }

    public void OpenMessageBoxYesNo(string text, MessageBox.DelegateObject callback, object param = null)
    {
        // Text and callback are both required. The box opens with yesStyle true.
        if (text == null) return;
        if (callback == null) return;

        if (null != m_MessageBoxYesNo)
        {
            m_MessageBoxYesNo.SetActiveEx(true);
            m_MessageBoxYesNo.SetText(text, true, callback, param);
        }
    }

    /// <summary>
    /// Same rules as OpenMessageBoxYesNo, but on the separate m_MessageBoxMaxYesNo window.
    /// </summary>
    public void OpenMessageBoxMaxYesNo(string text, MessageBox.DelegateObject callback, object param = null)
    {
        if (text == null) return;
        if (callback == null) return;

        if (null != m_MessageBoxMaxYesNo)
        {
            m_MessageBoxMaxYesNo.SetActiveEx(true);
            m_MessageBoxMaxYesNo.SetText(text, true, callback, param);
        }
    }

    public void OpenDisconnectBox(string text, bool yesStyle, MessageBox.DelegateObject callback)
    {
        // Blank text is rejected. The box carries no param, and HideLoading closes it as well as
        // the spinner.
        if (text.IsNullOrBlank()) return;

        if (null == m_MessageBoxDisconnect) return;

        m_MessageBoxDisconnect.SetActiveEx(true);
        m_MessageBoxDisconnect.SetText(text, yesStyle, callback, null);
    }

    #endregion 

    #region 弹出窗口 隐藏窗口

    //vip 等级升级
    public void OnMessageVIPLevelUp(int Level)
    {
        // Fed by PlayerData's VIP level-up event. Init receives the new level before the window is
        // shown.
        if (null != m_MessageVIPLevelUp)
        {
            m_MessageVIPLevelUp.Init(Level);
        }
        m_MessageVIPLevelUp.SetActiveEx(true);
    }

    /// <summary>
    /// Fed by PlayerData's experience update with the level from before the change. It reacts only
    /// when the level actually changed.
    /// </summary>
    private void OnMessageTeamLevelUp(int oldLevel, int oldExp)
    {

        if (oldLevel != PlayerData.Instance.Level)
        {
            // Platform and analytics get the new level even when the level-up panel is missing.
            PlatformFactory.User.SubmitLoginGameRole(PlatformSubmitType.LevelUp);
            PlatformFactory.Analytics.LevelUp(PlayerData.Instance.Level);
            if (null == m_MessageTeamLevelUp)
            {
                return;
            }

            // The panel is prepared with the old level here but not shown. OpenTeamLevelUpPanel
            // shows it later while OldLevel differs from the current level.
            m_MessageTeamLevelUp.Init(oldLevel);
            List<int> lstAchievemenIndex = new List<int>();
            lstAchievemenIndex.Add(8);
            // The achievement refresh is limited to index 8.
            CsharpSingleton<AchievementData>.Instance.RefreshAchievemenmt(lstAchievemenIndex);
        }
    }

    //不需要立刻回弹界面
    public void ResetTeamLevel()
    {
        // Making OldLevel equal the current level stops OpenTeamLevelUpPanel from showing the
        // pending level-up.
        m_MessageTeamLevelUp.OldLevel = PlayerData.Instance.Level;
    }

    //整个id 是否显示图鉴路径的绿色符号
    public void ShowEquipeSetTip(CFormation Formation, bool IsShowHandBookpath = false)
    {
        if (null != _EquipeSet)
        {
            // The handbook flag is set before Init, so Init sees the new value.
            _EquipeSet.IsShowHandBookPath = IsShowHandBookpath;
            _EquipeSet.Init(Formation);
        }
    }

    public void SetEquipSetTipActive(bool value)
    {
        if (null != _EquipeSet)
        {
            _EquipeSet.SetActiveEx(value);
        }
    }

    public void ShowEquipeSetTip(int SetId, List<int> listItemIds, bool IsShowHandBookpath = false)
    {
        if (null != _EquipeSet)
        {
            // Same flag-then-Init order as the formation overload, here built from a set id and
            // item ids.
            _EquipeSet.IsShowHandBookPath = IsShowHandBookpath;

            _EquipeSet.Init(SetId, listItemIds);
        }
    }

    //在装备穿拖界面忽略此功能
    public void OpenTeamLevelUpPanel()
    {
        // The panel shows and the sound plays only while a level-up is pending, that is while
        // OldLevel differs from the current level.
        if (m_MessageTeamLevelUp.OldLevel != PlayerData.Instance.Level)
        {
            m_MessageTeamLevelUp.SetActiveEx(true);
            NGUITools.PlaySound(CsharpSingleton<PSLoadPrefab>.Instance.GetAudioClip("tuanduishengji"));
        }
    }

    /// <summary>
    /// Each Open* returns the shared controller so the caller can adjust it further, or null when
    /// it is missing.
    /// </summary>
    public ItemController OpenItemCompose(int ItemIndex)
    {
        if (null != m_ItemController)
        {
            m_ItemController.OpenCompose(ItemIndex);
            return m_ItemController;
        }
        return null;
    }

    public ItemController OpenItemObtainPath(int itemId)
    {
        if (null != m_ItemController)
        {
            m_ItemController.OpenObtain(itemId);
            return m_ItemController;
        }
        return null;
    }

    public ItemController OpenItemDes(int ItemIndex)
    {
        if (null != m_ItemController)
        {
            m_ItemController.OpenItemDes(ItemIndex);
            return m_ItemController;
        }
        return null;
    }

    public void SetItemControl(bool value)
    {
        m_ItemController.SetActiveEx(value);
    }

    public void SetItemComposeObtainPos(int type)
    {
        if (null == m_ItemController) return;
        // The controller's parent is set from type before it is shown.
        m_ItemController.InitParent(type);
        SetItemControl(true);
    }

    #endregion

    #region 跑马灯显示公告

    /// <summary>
    /// Horn messages are always taken before system ones. With one of each queued, the horn message
    /// shows first. Other chat types are never returned, and the result is empty when neither queue
    /// holds anything.
    /// </summary>
    private string GetNotice()
    {
        if (m_DicNoticesQueue.ContainsKey(enumChatType.ENUM_CHATTYPE_HORN) && m_DicNoticesQueue[enumChatType.ENUM_CHATTYPE_HORN].Count > 0)
        {
            return m_DicNoticesQueue[enumChatType.ENUM_CHATTYPE_HORN].Dequeue();
        }

        if (m_DicNoticesQueue.ContainsKey(enumChatType.ENUM_CHATTYPE_SYS) && m_DicNoticesQueue[enumChatType.ENUM_CHATTYPE_SYS].Count > 0)
        {
            return m_DicNoticesQueue[enumChatType.ENUM_CHATTYPE_SYS].Dequeue();
        }

        return string.Empty;
    }

    // 计算Tips时间
    private void UpdateNotices()
    {
        // At most one notice is scheduled at a time: the flag is set before the delayed call and
        // cleared only by OnMessageNotice.
        if (IsHaveNoticesWait() && !IsNotice)
        {
            IsNotice = true;

            // The 0.2 s delay comes from Invoke and runs in scaled time.
            Invoke("OpenNoticeMessage", 0.2f);
        }
    }

    /// <summary>
    /// True when any chat-type queue is non-empty, including types GetNotice never reads.
    /// </summary>
    private bool IsHaveNoticesWait()
    {
        foreach (var item in m_DicNoticesQueue)
        {
            if (item.Value.Count > 0)
            {
                return true;
            }
        }
        return false;
    }

    void OpenNoticeMessage()
    {
        string notice = GetNotice();
        // With nothing readable, the flag is cleared at once so scheduling can start again.
        if (!notice.Valid())
        {
            OnMessageNotice();
            return;
        }

        m_MessageNotice.Init(notice);
        m_MessageNotice.SetActiveEx(true);
    }

    /// <summary>
    /// Subscribed in Awake to the notice window's own event, and also called directly; it frees the
    /// slot for the next notice.
    /// </summary>
    public void OnMessageNotice()
    {
        IsNotice = false;
        m_MessageNotice.SetActiveEx(false);
    }


    public void ShowNotice(string Text, enumChatType chatType)
    {
        // Notices are dropped while the player has no leader in MasterList.
        if (PlayerData.Instance.MasterList.Count == 0)
        {
            return;
        }

        if (!m_DicNoticesQueue.ContainsKey(chatType))
        {
            m_DicNoticesQueue[chatType] = new Queue<string>();
        }

        m_DicNoticesQueue[chatType].Enqueue(Text);
    }

    #endregion

    #region 提示信息显示

    // 显示提示
    public bool ShowTips(string text, bool ret = true, TipsType type = TipsType.None)
    {
        // 获得可重用窗口
        if (m_TipsQueue.Count > 0)
        {
            // A pooled label is reused: its text and kind are replaced before it joins the display
            // queue.
            LabelTips a = m_TipsQueue.Dequeue();
            a.Label.SetTextEx(text);
            a.Type = type;
            m_ShowTips.Enqueue(a);
        }
        else
        {
            // With no idle label, a new copy of the template is made under the game tips camera.
            // This is how the pool grows.
            UILabel _label = Instantiate(m_LabelTips) as UILabel;
            _label.transform.InitParentAndTransform(m_GameTipsCamera.gameObject.transform);
            _label.SetTextEx(text);
            m_ShowTips.Enqueue(new LabelTips(_label, type));
        }
        // Returns ret unchanged, so a caller can show a tip and return a chosen bool in one
        // statement.
        return ret;
    }

    public void GetNeedMaterialByLimitBox(string des)
    {
        // Confirming the box jumps to the activity list through OnConfirmSkipActivity.
        OpenMessageBoxYesNo(des, OnConfirmSkipActivity);
    }

    void OnConfirmSkipActivity(bool value, object param)
    {
        if (value)
        {
            List<clientmsg.Event> lstEvents = new List<clientmsg.Event>();

            // Only the list from GetActivityLst1 is passed; a null list leaves it empty.
            if (CsharpSingleton<ActivityData>.Instance.GetActivityLst1() != null)
            {
                lstEvents.AddRange(CsharpSingleton<ActivityData>.Instance.GetActivityLst1());
            }


            // The activity UI receives an ArrayList in this order: event list, left button type,
            // bottom button type.
            ArrayList array = new ArrayList();
            array.Add(lstEvents);
            array.Add((int)Activity_LeftBtnType.GetItem);//直接定位到获得活动列表界面
            array.Add((int)Activity_BotBtnType.LimitActivity); //底部按钮定位

            OpenUI(UIFlag.UI_Activity, array);
        }
    }

    // 显示奖励
    public void ShowReward(List<KeyValuePair<int, int>> rewardList, int money = 0, int exp = 0, int honor = 0, int guild = 0, int diamond = 0)
    {

        // 获得奖励文本
        if (money > 0)
        {
            // Each positive amount gets its own reward tip, so zero or negative values are
            // skipped. For example, money 100 with exp 0 gives a single tip. Every tip is tagged
            // Reward, so UpdateTips plays the reward sound for each.
            ShowTips(StringHelper.FormatEx(CsharpSingleton<DataLoad>.Instance.GetClientTips("SceneCommon16") + " " +
                CsharpSingleton<DataLoad>.Instance.GetClientTips("SceneCommon10"), money), true, TipsType.Reward);
        }

        if (exp > 0)
        {
            ShowTips(StringHelper.FormatEx(CsharpSingleton<DataLoad>.Instance.GetClientTips("SceneCommon16") + " " +
                CsharpSingleton<DataLoad>.Instance.GetClientTips("SceneCommon11"), exp), true, TipsType.Reward);
        }

        if (honor > 0)
        {
            ShowTips(StringHelper.FormatEx(CsharpSingleton<DataLoad>.Instance.GetClientTips("SceneCommon16") + " " +
                CsharpSingleton<DataLoad>.Instance.GetClientTips("SceneCommon12"), honor), true, TipsType.Reward );
        }

        if (guild > 0)
        {
            ShowTips(StringHelper.FormatEx(CsharpSingleton<DataLoad>.Instance.GetClientTips("SceneCommon16") + " " +
                CsharpSingleton<DataLoad>.Instance.GetClientTips("SceneCommon13"), guild), true, TipsType.Reward);
        }

        if (diamond > 0)
        {
            ShowTips(StringHelper.FormatEx(CsharpSingleton<DataLoad>.Instance.GetClientTips("SceneCommon16") + " " +
                CsharpSingleton<DataLoad>.Instance.GetClientTips("SceneCommon14"), diamond), true, TipsType.Reward);
        }

        // Each item entry is an item id with a count. Ids missing from DataLoad are skipped; the
        // rest are formatted with the item's colour, name and count.
        if (rewardList != null)
        {
            for (int i = 0; i < rewardList.Count; ++i)
            {
                ItemData itemData = CsharpSingleton<DataLoad>.Instance.GetItemData(rewardList[i].Key);
                if (itemData == null) continue;
                ShowTips(StringHelper.FormatEx(CsharpSingleton<DataLoad>.Instance.GetClientTips("SceneCommon16") + " " +
                        CsharpSingleton<DataLoad>.Instance.GetClientTips("SceneCommon15"), itemData.ColorString, itemData.Name, rewardList[i].Value), true, TipsType.Reward);
            }
        }
    }

    public void OnRewardFinished(UILabel label)
    {
        // The label is hidden and returned to the pool with kind None; ShowTips sets the kind
        // again on reuse.
        label.SetActiveEx(false);
        m_TipsQueue.Enqueue(new LabelTips(label, TipsType.None));
    }

    #endregion

    #region MessageBoxItem

    /// <summary>
    /// 打开窗体道具
    /// </summary>
    /// <param name="text">内容</param>
    /// <param name="callback">回调函数中的剩余量</param>
    public void OpenMessageBoxItem(string text, CItem item, MessageBox.DelegateObject callback)
    {
        // A null callback means nothing opens. The item is set before the text, and the window is
        // shown last.
        if (callback == null) return;

        if (null != m_MessageBoxItem)
        {
            m_MessageBoxItem.SetItem(item);
            m_MessageBoxItem.SetText(text, true, callback, null);
            m_MessageBoxItem.SetActiveEx(true);
        }
    }

    public void OpenMessageBoxItems(string text, List<KeyValuePair<int, int>> _listItems,
                                MessageBox.DelegateObject callback = null, object param = null)
    {
        // The items list is passed to Init as is, and the callback may be null.
        if (null != m_MessageBoxItems)
        {
            m_MessageBoxItems.Init(_listItems);
            m_MessageBoxItems.SetText(text, true, callback, param);
            m_MessageBoxItems.SetActiveEx(true);
        }
    }

    /// <summary>
    /// 打开窗体道具
    /// </summary>
    /// <param name="text">内容</param>
    /// <param name="callback">回调函数中的剩余量</param>
    public void OpenMessageBoxItemYesNo(string text, CItem item, MessageBox.DelegateObject callback)
    {
        // Same as OpenMessageBoxItem but on the separate yes/no item window.
        if (callback == null) return;

        if (null != m_MessageBoxItemYesNo)
        {
            m_MessageBoxItemYesNo.SetItem(item);
            m_MessageBoxItemYesNo.SetText(text, true, callback, null);
            m_MessageBoxItemYesNo.SetActiveEx(true);
        }
    }

    /// <summary>
    /// 打开窗体道具
    /// </summary>
    /// <param name="text">内容</param>
    /// <param name="callback">回调函数中的剩余量</param>
    public void OpenMessageBoxItem(string text, int itemID, int num, MessageBox.DelegateObject callback)
    {
        if (callback == null) return;

        if (null != m_MessageBoxItem)
        {
            // This overload builds the item from an id and count and adds the item's description.
            m_MessageBoxItem.SetItem(itemID, num);
            m_MessageBoxItem.SetDes(itemID);
            m_MessageBoxItem.SetText(text, true, callback, null);
            m_MessageBoxItem.SetActiveEx(true);
        }
    }

    #endregion 

    #region MessageBoxPurchase

    /// <summary>
    /// OpenMessageBoxPurchase
    /// </summary>
    public bool OpenMessageBoxPurchase(PurchaseType type, bool ret = true)
    {
        // Returns ret unchanged, as ShowTips does, whether or not the window exists.
        if (null != m_MessageBoxPurchase)
        {
            m_MessageBoxPurchase.SetActiveEx(true);
            m_MessageBoxPurchase.Init(type);
        }
        return ret;
    }
    #endregion
    #region MessageBoxHeros

    /// <summary>
    /// OpenMessageBoxHeros
    /// </summary>
    /// <param name="text">内容</param>
    /// <param name="yesStyle">list</param>
    /// <param name="callback">回调函数中的剩余量</param>
    /// <param name="param">参数</param>
    public void OpenMessageDeCompose(string text, List<KeyValuePair<int, int>> list, bool yesStyle,
        MessageDecomposeHerosYseNo.DelegateObject callback, object param)
    {
        // Uses m_MessageDecomposeYseNo; OpenMessageDeComposeYesNo below uses the other decompose
        // window, m_MessageDecomposeHeros.
        if (null == m_MessageDecomposeYseNo) return;
        m_MessageDecomposeYseNo.SetActiveEx(true);
        m_MessageDecomposeYseNo.SetText(text, list, yesStyle, callback, param);
    }

    public void OpenMessageDeComposeYesNo(string text, List<KeyValuePair<int, int>> list, bool yesStyle,
        MessageDecomposeHerosYseNo.DelegateObject callback, object param)
    {
        if (null == m_MessageDecomposeHeros) return;
        m_MessageDecomposeHeros.SetActiveEx(true);
        m_MessageDecomposeHeros.SetText(text, list, yesStyle, callback, param);
    }
    #endregion

    #region 活动提示
    public void OnMessageShowRandomBossTip()
    {
        // Only the id is queued; UpdateEventTips shows it when its 3.5 s slot comes.
        m_ShowEvents.Enqueue(1);
    }

    public void OnMessageShowSecretShopTip()
    {
        m_ShowEvents.Enqueue(2);
    }

    public void OnMessageShowEncounterTip()
    {
        m_ShowEvents.Enqueue(3);
    }

    #endregion

    #region Unlock功能
    public void ShowUnlockTips(UnlockData data)
    {
        // The grid is shown at once, while the entry itself arrives up to 0.25 s later through
        // UpdateUnlock.
        m_UnlockGrid.SetActiveEx(true);
        m_UnlockList.Enqueue(data);
    }

    public void OpenChangePlayerName()
    {
        // The rename window is activated before Init runs.
        m_ChangePlayerName.SetActiveEx(true);
        m_ChangePlayerName.Init();
    }

    /// <summary>
    /// The grid's item callback fills each inserted tip from the entry's JobID and SkillID.
    /// </summary>
    private void OnInitUnlockTips(UnlockTips tips, UnlockData data)
    {
        if (null == tips) return;
        tips.Init(data.JobID, data.SkillID);
    }

    /// <summary>
    /// The timer uses unscaled time, so unlocks keep flowing while Time.timeScale is 0. Time is
    /// added before the check, and the timer resets to zero when idle, so the first entry waits
    /// 0.25 s.
    /// </summary>
    private void UpdateUnlock()
    {
        if (m_UnlockList.Count > 0)
        {
            totalUnlockTime += Time.unscaledDeltaTime;
            if (totalUnlockTime >= 0.25f)
            {
                totalUnlockTime = totalUnlockTime - 0.25f;
                UnlockData data = m_UnlockList.Dequeue();
                // Each new entry is inserted at position 0 of the grid.
                m_UnlockGrid.InsertItem(0, data);
            }
        }
        else
        {
            totalUnlockTime = 0f;
        }
    }

    public void OnBtnUnlcokClose()
    {
        // Closing re-initialises the grid with no data, which empties it before it is hidden.
        m_UnlockGrid.Init(null, OnInitUnlockTips);
        m_UnlockGrid.SetActiveEx(false);
    }

    #endregion

    #region 共有UI窗口操作

    public void OpenUI(UIFlag flag, UIManager.DelegateOpenUI callback)
    {
        // UIManager's OpenUI runs as a coroutine on this persistent object.
        StartCoroutine(CsharpSingleton<UIManager>.Instance.OpenUI(flag, callback));
    }

    /// <summary>
    /// 打开一个在 UIManager 中管理的 UI。
    /// </summary>
    /// <param name="flagId"></param>
    public void OpenUI(UIFlag flagId, object exData = null)
    {
        StartCoroutine(CsharpSingleton<UIManager>.Instance.OpenUI(flagId, exData));
    }

    

    #endregion

    #region 菊花

    public void ShowLoading<T>(float time = 15f) where T : class
    {
        // Only one wait runs at a time: while a countdown is active, later calls are ignored,
        // including their message name.
        if (loadingTime > 0f) return;
        m_Loading.alpha = 0f;
        // Invoke counts scaled time, so multiplying by Time.timeScale gives real seconds. At
        // timeScale 2, a delay of 2 becomes 4 scaled seconds, which is 2 real seconds.
        Invoke("AlphaLoading", 2f * Time.timeScale);
        m_Loading.SetParentActiveEx(true);
        // The generic form waits on the full type name of T. NetTimeout compares that name against
        // its list of login message types.
        waitMsg = typeof(T).FullName;
        loadingTime = time;
        Debug.Log("ShowLoading Start " + waitMsg + " " + Time.unscaledTime);
    }

    public void ShowLoading(string msg = "", float time = 15f, float delay = 2f)
    {
        if (loadingTime > 0f) return;
        m_Loading.alpha = 0f;
        // Replies that arrive before the delay ends hide the spinner before it ever becomes
        // visible.
        Invoke("AlphaLoading", delay * Time.timeScale);
        m_Loading.SetParentActiveEx(true);
        waitMsg = msg;
        loadingTime = time;
    }

    void AlphaLoading()
    {
        m_Loading.alpha = 1f;
    }

    /// <summary>
    /// Name of what is being awaited. HideLoading compares it with incoming message names, and
    /// NetTimeout uses it to choose how to react.
    /// </summary>
    string waitMsg;
    /// <summary>
    /// Seconds of unscaled time left. Zero means no wait is active.
    /// </summary>
    float loadingTime;
    /// <summary>
    /// Wait name from the previous timeout, used to count timeouts in a row for the same name.
    /// </summary>
    string _lastWaitMsg = string.Empty;
    /// <summary>
    /// Timeouts in a row for _lastWaitMsg. It resets to 0 after the third one and restarts at 1
    /// when the name changes.
    /// </summary>
    int _timeoutCount = 0;

    void UpdateLoading()
    {
        if (loadingTime > 0f)
        {
            // The countdown uses unscaled time, so it runs even when the game is paused through
            // timeScale.
            loadingTime -= Time.unscaledDeltaTime;
            // Only a drop below zero fires, and the timer is zeroed before NetTimeout so the
            // ShowLoading it may call is not blocked.
            if (loadingTime < 0f)
            {
                loadingTime = 0f;
                NetTimeout();
            }
        }
    }

    void NetTimeout()
    {
        // A wait named "Empty" just ends quietly without counting.
        if (waitMsg == "Empty")
        {
            HideLoading();
        }
        else
        {
            // A name that timed out last time counts up; a new name starts over at 1.
            if (waitMsg != _lastWaitMsg)
            {
                _timeoutCount = 1;
            }
            else
            {
                _timeoutCount++;
            }
            _lastWaitMsg = waitMsg;

            // The spinner and disconnect box are cleared before any retry or prompt opens.
            HideLoading();

            // The third timeout in a row for the same name, for example "GameServer" three times,
            // offers a return to login instead of another retry.
            if (_timeoutCount >= 3)
            {
                _timeoutCount = 0;

                OpenMessageBox(CsharpSingleton<DataLoad>.Instance.GetClientTips("SceneCommon17"), OnNetTimeoutReturnLogin);
            }
            else if (waitMsg == "CenterServer"
                      || waitMsg == typeof(clientmsg.msgReqServerListRes).FullName
                      || waitMsg == typeof(clientmsg.msgLoginPlatformRes).FullName
                      || waitMsg == typeof(clientmsg.msgRegisteredPlatformRes).FullName
                      || waitMsg == typeof(clientmsg.msgBindPlatformRes).FullName
                      || waitMsg == typeof(clientmsg.msgPlatformAccountListRes).FullName

                    || waitMsg == typeof(clientmsg.msgPasswordbackRes).FullName
                    || waitMsg == typeof(clientmsg.msgModifyPasswordRes).FullName                      
                    || waitMsg == "LoginServer" || waitMsg == typeof(clientmsg.LoginResponse).FullName
                    || waitMsg == "GameServer" || waitMsg == typeof(clientmsg.ClientInit).FullName)
            {
                // Connection and login waits retry at once with no prompt.
                OnNetTimeout(true, null);
            }
            else
            {
                // Any other wait asks the player. OnNetTimeout handles the answer.
                OpenDisconnectBox(CsharpSingleton<DataLoad>.Instance.GetClientTips("SceneCommon18"), true, OnNetTimeout);
            }
        }
    }


    public void HideLoading(string msg = "")
    {
        // Hides when nothing is awaited, when no name is passed, when the name matches, or for any
        // error result. For example, waiting on msgLoginPlatformRes and receiving
        // msgReqServerListRes leaves the spinner up. waitMsg itself is kept for NetTimeout's
        // counting.
        if (waitMsg.IsNullOrBlank() || msg.IsNullOrBlank() || waitMsg == msg || msg.Contains("msgErrorResult"))
        {
            loadingTime = 0f;
            CancelInvoke("AlphaLoading");
            m_Loading.SetParentActiveEx(false);
            // The disconnect box closes together with the spinner, so a reconnect that succeeds
            // also removes the box.
            m_MessageBoxDisconnect.SetActiveEx(false);
        }
    }

    void OnNetTimeout(bool value, object param)
    {
        if (value)
        {
            // Retrying only restarts the spinner and the 15 s countdown with the same name;
            // DelegateOnTimeout subscribers receive true and that name.
            ShowLoading(waitMsg, 15f, 2f);
        }
        else
        {
            // Declining goes back to the login scene, and subscribers are told false.
            LoadScene("LoginScene");
        }
        
        if (DelegateOnTimeout != null)
        {
            DelegateOnTimeout(value, waitMsg);
        }
    }

    /// <summary>
    /// Only a confirmed answer acts: it loads the login scene and tells subscribers false.
    /// Declining just closes the box.
    /// </summary>
    void OnNetTimeoutReturnLogin(bool value, object param)
    {
        if (value)
        {
            LoadScene("LoginScene");
            if (DelegateOnTimeout != null)
            {
                DelegateOnTimeout(false, waitMsg);
            }
        }
    }


    #endregion

    #region Accomplishment

    public void ShowAccomplishment(int index, bool IsStartTrriger)
    {
        if (null == m_Accomplishment) return;
        // Init's result decides whether the window is shown at all.
        m_Accomplishment.SetActiveEx(m_Accomplishment.Init(index, IsStartTrriger));
    }

    public void ShowAchievement(int AchievementIndex)
    {
        if (null == m_Accomplishment) return;

        // Shows the window and plays its sound before InitAchievement fills it.
        m_Accomplishment.SetActiveEx(true);
        NGUITools.PlaySound(CsharpSingleton<PSLoadPrefab>.Instance.GetAudioClip("huodechengjiu"));
        m_Accomplishment.InitAchievement(AchievementIndex);
    }

    #endregion

    #region ShowHero

    public void ShowHero(int jobId)
    {
        // Only queued here. UpdateShowHero opens the showcase once the previous one has been
        // freed.
        m_HeroShowQueue.Enqueue(jobId);
        _ShowHero.IsFree = false;
    }

    //星阶升品
    public void ShowStarSucHero(int OldJobId, int NewJobId)
    {
        // The star upgrade showcase opens directly, without the queue.
        if (null != _ShowHero)
        {
            _ShowHero.Init(OldJobId, NewJobId);
        }
    }

    void UpdateShowHero()
    {
        // At most one showcase runs at a time. The flag is set before the 0.1 s delayed open.
        if (m_HeroShowQueue.Count > 0 && !IsShowHero)
        {
            IsShowHero = true;
            Invoke("OpenHeroShow", 0.1f);
        }
    }

    public void OpenHeroShow()
    {
        // Peek leaves the job id at the front of the queue while it is on screen. OnFreeShowHero
        // removes it when the window reports it is free.
        _ShowHero.Init(m_HeroShowQueue.Peek());
        _ShowHero.DelegateFree = OnFreeShowHero;
    }

    public ShowHero OpenHeroShow(int jobId)
    {
        // Queued like ShowHero, but the window is returned so the caller can configure it.
        m_HeroShowQueue.Enqueue(jobId);
        _ShowHero.IsFree = false;
        return _ShowHero;
    }

    void OnFreeShowHero()
    {
        // The count check keeps an empty queue from throwing.
        if (m_HeroShowQueue.Count > 0)
        {
            m_HeroShowQueue.Dequeue();
        }
        IsShowHero = false;
    }

    #endregion
}
