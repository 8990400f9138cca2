/*
 * Runs the main city scene. It builds the player's hero, the retinue walkers and an encounter
 * rival as 3D models. It keeps HUD badges, countdowns and currency labels in step with the shared
 * data singletons, and turns taps on city buildings into guide steps or UI windows. Awake and
 * Start register handlers on the UI manager, message dispatcher and data delegates, and OnDestroy
 * removes every one of them, so the static Instance is only valid while the scene is loaded.
 * Update polls on frame counts, not on every frame, and CanShowOutLight reapplies building
 * outlines whenever level or open UI may have changed. OnClick reaches buildings through a physics
 * raycast and chooses a handler from fragments of the hit object's name.
 */
using System;
using System.Diagnostics;
using System.Collections;
using System.Collections.Generic;
using clientmsg;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using Object = UnityEngine.Object;
using Debug = UnityEngine.Debug;

/// <summary>
/// Awake stores each new instance in the static field and OnDestroy clears it, so a second city's
/// Awake would replace the reference the first one set.
/// </summary>
public class MainCity : MonoBehaviour
{
    #region Member Variables
    [SerializeField]
    private UILabel m_LabelAP;
    [SerializeField]
    private UILabel m_LabelMoney;
    [SerializeField]
    private TweenTransform m_TweenMoney;
    [SerializeField]
    private UILabel m_LabelDiamond;
    [SerializeField]
    private TweenTransform m_TweenDiamond;
    [SerializeField]
    private List<MainCityIcon> m_IconList = new List<MainCityIcon>();
    /// <summary>
    /// Each value is used directly as an index into m_IconList. Reordering or inserting members
    /// changes which icon a module drives, and OnMasterLevelExp also uses the raw indices 5 and 7,
    /// which are GongGao and Arena in the current order.
    /// </summary>
    private enum ModuleDoor
    {
        Tower, Bag, Master, Ectype, WorldBoss, GongGao,
        Gacha, Arena, Task, Mail, Shop,
        Profession, Guild, ActivityEctype, Sheep,

    }
    [SerializeField]
    private GameObject m_Title;
    [SerializeField]
    private GameObject m_MasterRoot;
    [SerializeField]
    private Animation m_BagAnim;
    [SerializeField]
    private AudioClip m_AnniuClip;
    [SerializeField]
    private GameObject m_BagEffect;
    /// <summary>
    /// Spawn points for retinue walkers, paired with the retinue list by position. Retinue members
    /// beyond this list's count get no walker.
    /// </summary>
    [SerializeField]
    private List<Transform> _WalkerAreas = new List<Transform>();
    /// <summary>
    /// Walkers spawned by LoadRetinue. DestroyWalkers destroys their GameObjects before InitWalkers
    /// spawns a new set.
    /// </summary>
    private List<MainCityWalkControl> m_listWalkers = new List<MainCityWalkControl>();
    [SerializeField]
    private MainCitySlideControl m_SlideControl;
    [SerializeField]
    private GameObject m_LeftFirstTip;
    [SerializeField]
    private GameObject m_RightFirstTip;
    /// <summary>
    /// Located in Awake with FindObjectOfType, so the scene must already contain a MainCityCamera.
    /// The camera helpers further down check it for null, but Awake dereferences it directly.
    /// </summary>
    private MainCityCamera m_MainCityCamera;
    [SerializeField]
    private UIGrid m_RightTopGripTip;
    [SerializeField]
    private UIGrid m_RightBottomGripTip;
    [SerializeField]
    private GameObject m_MailTip;
    [SerializeField]
    private GameObject m_TaskTip;
    [SerializeField]
    private GameObject m_SignTip;
    [SerializeField]
    private GameObject m_GuildTip;
    [SerializeField]
    private GameObject m_FriendTip;
    [SerializeField]
    private GameObject m_BottomRightTip;
    [SerializeField]
    private GameObject m_ActivityTip1;
    [SerializeField]
    private GameObject m_ActivityTip2;
    [SerializeField]
    private GameObject m_GachaTip;
    [SerializeField]
    private GameObject m_FirstPayTip;
    [SerializeField]
    private GameObject m_PetTip;
    [SerializeField]
    private GameObject m_ChatTip;
    [SerializeField]
    private GameObject m_VipTip;
    [SerializeField]
    private GameObject m_MonthCardAward;
    [SerializeField]
    private UILabel m_GuildBossTip;
    [SerializeField]
    private TestForm m_TestForm;
    [SerializeField]
    private GameObject m_FirstPay;
    [SerializeField]
    private SkinnedMeshRenderer m_BLguild;
    [SerializeField]
    private UILabel m_HintLabel;
    [SerializeField]
    private NGUITweenPlay m_ShowHint;
    [SerializeField]
    private GameObject m_LabelExp; 
    [SerializeField]
    private GameObject m_VipGobj;
  
    [SerializeField]
    private GameObject m_RecondTip;
    [SerializeField]
    private GameObject m_EuipeBtnGo;
    [SerializeField]
    private MaincitySecretWalker _SecretWalker;

    //在线奖励
    [SerializeField]
    private UILabel m_LabelOnlineTimeAward;

    //大乱斗结算时间
    [SerializeField]
    private UILabel m_LabelCOCsettlementTime;

    //发光材质
    [SerializeField]
    private Shader _OutLightShder;
    [SerializeField]
    private Shader _RoleOutLightShader;
    [SerializeField]
    private GameObject m_OnlinAwardTipObj;
    [SerializeField]
    private UICamera m_UICamera;
    [SerializeField]
    private GameObject m_AchievementTip;
    //大乱斗结算倒计时
    [SerializeField]
    private GameObject m_COCSettleCountDownGo;

    //右下方展开动画
    [SerializeField]
    private UITweener m_RightBottomTweener;
    [SerializeField]
    private GameObject m_PetRaceIconObj;
    //聊天
    [SerializeField]
    private UILabel m_LabelChat;
    /// <summary>
    /// Real time, in seconds since startup, when the last chat line was shown. Update hides the
    /// chat label once more than 10 seconds have passed. SetOnlineAwardTime declares a local of the
    /// same name that hides this field inside that method.
    /// </summary>
    private float time = 0;

    //自强不息
    [SerializeField]
    private GameObject m_FeastTip;

    //四大恶人
    [SerializeField]
    private GameObject _BossTeamTipObj;

    /// <summary>
    /// Material instances of the hero model. CanShowOutLight fills them from m_MasterRender, which
    /// it reads again from the current m_Master on each call, so they follow InitMaster rebuilding
    /// the hero.
    /// </summary>
    private Material m_MasterMaterial;
    private Material m_MasterMaterialLighting;
    private SkinnedMeshRenderer m_MasterRender;

    [SerializeField]
    private Transform _EncouterRivalWalkPath;
    [SerializeField]
    private GameObject _EncouterRivalSpeakPanel;
    [SerializeField]
    private UILabel _LabelEncouterRivalSpeak;
    [SerializeField]
    private UILabel _LabelEncouterRivalName;
    [SerializeField]
    private Camera _cityCamera;
    [SerializeField]
    private Camera _UICameraMaincity;
    /// <summary>
    /// Rival model built by RefreshEncouterRival. Its GameObject is destroyed before a replacement
    /// is built, and OnClick opens the encounter UI when the hit object's name contains this
    /// walker's name.
    /// </summary>
    private MainCityEncouterWalker _EncounterRivalWalker;
    /// <summary>
    /// _eventID and _awardID name the online-time event and the first unclaimed award found in it
    /// by SetOnlineAwardTime. They persist between calls, ReqAwardOnline reads them, and both being
    /// zero means nothing was found yet.
    /// </summary>
    private int _eventID;
    private int _awardID;

    private GameObject m_Master;
    /// <summary>
    /// Time of the last accepted click. OnClick drops any click that arrives less than one second
    /// after it.
    /// </summary>
    private DateTime m_LastTime = DateTime.Now;
    static MainCity _instance;

    //功能图标的材质
    [SerializeField]
    private MeshRenderer m_GuildMesh;
    [SerializeField]
    private MeshRenderer m_ArenaMesh;
    [SerializeField]
    private MeshRenderer m_TowerMesh;
    [SerializeField]
    private MeshRenderer m_ActivityEctypeMesh;
    [SerializeField]
    private MeshRenderer m_WorldBossMesh;
    [SerializeField]
    private MeshRenderer m_ShopMesh;
    [SerializeField]
    private MeshRenderer m_EquMesh;
    [SerializeField]
    private SkinnedMeshRenderer m_SheepMesh;
    /// <summary>
    /// Each material pair is read from the same renderer in CanShowOutLight. Unity's
    /// Renderer.material hands back that renderer's one instanced material on every read, so both
    /// fields of a pair point to the same object.
    /// </summary>
    private Material m_GuildMaterial;
    private Material m_MaterialLighting;
    private Material m_ArenaMaterial;
    private Material m_ArenaMaterialLighting;
    private Material m_TowerMaterial;
    private Material m_TowerMaterialLighting;
    private Material m_ActivityEctypeMaterial;
    private Material m_ActivityMaterialLighting;
    private Material m_WorldBossMaterial;
    private Material m_WorldBossMaterialLighting;
    private Material m_ShopMaterial;
    private Material m_ShopMaterialLighting;
    private Material m_EquMaterial;
    private Material m_EquMaterialLighting;
    private Material m_SheepMaterial;
    private Material m_SheepMaterilLighting;
    #endregion

    #region Properties
    public static MainCity Instance
    {
        get { return _instance; }
    }
    #endregion

    #region Methods
    /// <summary>
    /// Stops AckRankInfo from opening UI_Rank again for every rank reply. OnCloseUI clears it when
    /// UI_Rank closes.
    /// </summary>
    private bool isOpen = false;

    /// <summary>
    /// Publishes the instance and links the camera to the slide control before any Start runs. Only
    /// the UI open/close handlers are registered here; the rest are registered in Start.
    /// </summary>
    void Awake()
    {
        _instance = this;
        m_LastTime = DateTime.Now;
        m_MainCityCamera = FindObjectOfType<MainCityCamera>();
        // The camera receives the slide control from here, so drag input reaches the camera only
        // after this Awake.
        m_MainCityCamera.slideControl = m_SlideControl;
        // Registered in Awake and removed in OnDestroy, like every other handler in this class.
        CsharpSingleton<UIManager>.Instance.OnOpenUI += OnOpenUI;
        CsharpSingleton<UIManager>.Instance.OnCloseUI += OnCloseUI;
    }
    /// <summary>
    /// Requests missing farm data, registers event handlers, sets the raid-window tip, and builds
    /// the hero, retinue and rival. It then starts pending guides or the camera tour, plays camp
    /// music, and runs the badge and outline passes once so the first frame is already correct.
    /// </summary>
    void Start()
    {
        //DataCheck
        if (CsharpSingleton<FarmData>.Instance.m_MineInfo == null)
        {
            NetMsg.Instance.SendmsgReqMineInfo();
        }
        if (CsharpSingleton<FarmData>.Instance.m_ComposeInfo == null)
        {
            NetMsg.Instance.SendmsgReqComposeInfo();
        }
        if (CsharpSingleton<FarmData>.Instance.m_ProduceInfo == null)
        {
            NetMsg.Instance.SendmsgReqProduceInfo();
        }

        //添加事件
        if (null != m_SlideControl)
        {
            // Dragging the city refreshes icon positions and the left and right edge arrows
            // through OnSlideDrag.
            m_SlideControl.On_Drag += OnSlideDrag;
        }
        // Each handler added here has a matching removal in OnDestroy. A handler added without a
        // removal would leave the static delegate calling this component after the scene is
        // destroyed.
        PlayerData.DelegateUpdateArrayExp += OnMasterLevelExp;
        PlayerData.DelegateUpdateLevel += OnUpdateLevel;
        PlayerData.DelegatePayRebate += OnPayRebate;
        ChatData.DelegateChat += OnMsgChat;
        CsharpSingleton<UICommom>.Instance.DelegateWaiteGachaMsg += OnSetTitle;
        MessageDispatcher.msgAckOrderInfo += AckRankInfo;
        MessageDispatcher.msgAckFirstRechargeAward += OnProcess;
        MessageDispatcher.msgUserSetFormationRes += OnMasterSwitch;
        MessageDispatcher.msgRefreshResource += OnRecource;
        MessageDispatcher.msgRefreshPVPFightRecord += ShowArenaTip;
        MessageDispatcher.msgNotifyNewWing += OnProcess;
        MessageDispatcher.msgAckChangeShowWing += OnProcess;
        MessageDispatcher.msgUserFormationUseRes += OnMsgFormationSwitch;
        MessageDispatcher.msgNotifyPay += OnMsgPay;
        MessageDispatcher.msgAckEngagementData += OnMsgEncouterData;
        CsharpSingleton<EncounterData>.Instance.DelegateRefreshRival += OnEncouterRefreshRival;      
        CsharpSingleton<UICommom>.Instance.DelegateArrayChange += OnChangeArray;
        CsharpSingleton<UICommom>.Instance.DelegateMainCityTitle += OnTitle;
        CsharpSingleton<UICommom>.Instance.DelegateMainCityCamera += OnCamera;
        MessageDispatcher.msgAckNewActivityInfo += AckNewActivity;
        ActivityData.DelegateRefreshTeamNum += RefreshBossTeamTip;            
        CsharpSingleton<GuideAgent>.Instance.EnterModule("MainCity");

        //活动开启状态
        TimeSpan now = new TimeSpan(DateTimeHelper.Now.Hour, DateTimeHelper.Now.Minute, DateTimeHelper.Now.Second);
        // True when now falls inside RaidTime1 to RaidTime2 or RaidTime3 to RaidTime4, bounds
        // included. With windows 12:00–13:00 and 19:00–20:00, 12:30 matches the first window and
        // 15:00 matches neither. Inside a window the team count is requested only for guild
        // members, and RefreshBossTeamTip later sets the tip from BossTeamNum. Inside a window
        // without a guild, the tip keeps its scene state.
        if((now >= GetActivityTime(CsharpSingleton<DataLoad>.Instance.GetRaidRuleText("RaidTime1")) && now <= GetActivityTime
                (CsharpSingleton<DataLoad>.Instance.GetRaidRuleText("RaidTime2")))
            || (now >= GetActivityTime(CsharpSingleton<DataLoad>.Instance.GetRaidRuleText("RaidTime3")) && now <= GetActivityTime
                (CsharpSingleton<DataLoad>.Instance.GetRaidRuleText("RaidTime4"))))
        {
            if(CsharpSingleton<GuildData>.Instance.GuildID != 0)
                NetMsg.Instance.SendmsgReqGuildBossTeamNum();
        }
        else
        {
            _BossTeamTipObj.SetActiveEx(false);
        }

        //在线战斗奖励
        m_OnlinAwardTipObj.SetActiveEx(false);
        //角色信息
        InitMaster();
        InitWalkers();
        InitEncouterWalker();
        InitTitle(false);
        SetTips();
        SetOnlineAwardTime();
        // Applies the level-based icon unlocks. OnMasterLevelExp never reads the exp argument, so
        // zero is enough here.
        OnMasterLevelExp((int)PlayerData.Instance.Level, 0);
        m_LabelExp.SetActiveEx(true);
        m_LabelChat.SetActiveEx(false);

        //自强不式提示
        m_FeastTip.SetActiveEx(false);

        string GuideNum = PlayerData.Instance.GetExtraData(2);
        // Extra data slot 2 holds a guide id as text. A parsed value of zero starts nothing, and
        // players who skip guides never start one.
        int id = IntHelper.Parse(GuideNum);
        if (id != 0 && !PlayerData.Instance.IsSkipGuide)
        {
            CsharpSingleton<GuideAgent>.Instance.StartGuide(id);
        }

        //巡航镜头
        string GuideNum2 = PlayerData.Instance.GetExtraData(1);
        // Extra data slot 1 holds guide ids wrapped in braces, such as "{11000}". When that token
        // is absent and guides are not skipped, the camera tour plays. This component is hidden
        // until StartGuide11000 runs after the tour's duration, shows it again and starts guide
        // 11000.
        if (!GuideNum2.Contains("{11000}") && !PlayerData.Instance.IsSkipGuide)
        {
            float duration = LookAround();
            this.SetActiveEx(false);
            Invoke("StartGuide11000", duration);
        }
        if (PSBattleSetting.testMode)
        {
            LookAround();
        }

        //播放音乐
        string musicname = PlayerData.Instance.Camp == enumCampType.ENUM_CAMPTYPE_BL ? "zsmsCITYHorde" : "zsmsCITYAllianceV3";
        CsharpSingleton<PSMusicManager>.Instance.Play(musicname);
        
        //首冲
        m_FirstPay.SetActiveEx(true);
        CsharpSingleton<ActivityData>.Instance.GetFirstPayInfo();
        if(CsharpSingleton<ActivityData>.Instance.m_DicActivityEvent.ContainsKey(CsharpSingleton<ActivityData>.Instance.FirstPayEventID))
        {
            if (CsharpSingleton<ActivityData>.Instance.BoolAlreadyAward(CsharpSingleton<ActivityData>.Instance.FirstPayEventID, CsharpSingleton<ActivityData>.Instance.FirstPayIndex))
                m_FirstPay.SetActiveEx(false);
        }
        else
        {
            m_FirstPay.SetActiveEx(false);
        }
        m_FirstPayTip.SetActiveEx(false);

        // Passing null works for the calls that follow: ShowArenaTip ignores its message, and
        // OnMsgPay reads the pay queue from PlayerData.
        CanShowOutLight();
        ShowArenaTip(null);
        // Sets the edge arrows once for the initial scroll position, before any drag has happened.
        OnSlideDrag();
        OnMsgPay(null);

        //开启成就
        List<int> IdList = new List<int>();
        IdList.Add(22);
        IdList.Add(33);
        IdList.Add(34);
        CsharpSingleton<AchievementData>.Instance.RefreshAchievemenmt(IdList);

        //自强不息
        m_FeastTip.SetParentActiveEx(CanShowFeastTip());

        //SDK
        if (CsharpSingleton<LoginData>.Instance.ServerID > 0 && !CsharpSingleton<LoginData>.Instance.IsSubmitLoginGameRoleSuccess)
        {
            CsharpSingleton<LoginData>.Instance.IsSubmitLoginGameRoleSuccess = true;
            PlatformFactory.User.SubmitLoginGameRole(PlatformSubmitType.EnterGame);
        }
    }

    /// <summary>
    /// Polls on frame counts. At 30 fps, SetTips runs once a second and the action, online award,
    /// feast and secret shop checks run three times a second. The chat label is hidden 10 real
    /// seconds after the last message.
    /// </summary>
    void Update()
    {
        if (Time.realtimeSinceStartup - time > 10.0f)
        {
            m_LabelChat.SetActiveEx(false);
        }

        if (Time.frameCount % 30 == 0)
        {
            SetTips();
        }
        if (Time.frameCount % 10 == 0)
        {
            UpdateAction();
            SetOnlineAwardTime();
            SetFeastTip();
            LookOutSecretShop();
        }
    }

    /// <summary>
    /// Clears the static instance and the material and mesh references, then removes every handler
    /// registered in Awake and Start. It also leaves the guide module entered in Start.
    /// </summary>
    void OnDestroy()
    {
        _instance = null;
        m_GuildMesh = null;
        m_GuildMaterial = null;
        m_MaterialLighting = null;
        m_ArenaMesh = null;
        m_ArenaMaterial = null;
        m_ArenaMaterialLighting = null;
        m_TowerMesh = null;
        m_TowerMaterial = null;
        m_TowerMaterialLighting = null;
        m_ActivityEctypeMesh = null;
        m_ActivityEctypeMaterial = null;
        m_ActivityMaterialLighting = null;
        m_WorldBossMesh = null;
        m_WorldBossMaterial = null;
        m_WorldBossMaterialLighting = null;
        m_ShopMesh = null;
        m_ShopMaterial = null;
        m_ShopMaterialLighting = null;
        m_EquMesh = null;
        m_EquMaterial = null;
        m_EquMaterialLighting = null;

        // Removed under the same null check used when it was added in Start.
        if (null != m_SlideControl)
        {
            m_SlideControl.On_Drag -= OnSlideDrag;
        }
        PlayerData.DelegateUpdateArrayExp -= OnMasterLevelExp;
        PlayerData.DelegateUpdateLevel -= OnUpdateLevel;
        PlayerData.DelegatePayRebate -= OnPayRebate;
        CsharpSingleton<UIManager>.Instance.OnOpenUI -= OnOpenUI;
        CsharpSingleton<UIManager>.Instance.OnCloseUI -= OnCloseUI;
        CsharpSingleton<UICommom>.Instance.DelegateWaiteGachaMsg -= OnSetTitle;
        MessageDispatcher.msgAckOrderInfo -= AckRankInfo;
        MessageDispatcher.msgAckFirstRechargeAward -= OnProcess;
        MessageDispatcher.msgRefreshResource -= OnRecource;
        MessageDispatcher.msgUserSetFormationRes -= OnMasterSwitch;
        MessageDispatcher.msgRefreshPVPFightRecord -= ShowArenaTip;
        MessageDispatcher.msgNotifyNewWing -= OnProcess;
        MessageDispatcher.msgAckChangeShowWing -= OnProcess;
        MessageDispatcher.msgUserFormationUseRes -= OnMsgFormationSwitch;
        MessageDispatcher.msgNotifyPay -= OnMsgPay;
        MessageDispatcher.msgAckEngagementData -= OnMsgEncouterData;
        CsharpSingleton<EncounterData>.Instance.DelegateRefreshRival -= OnEncouterRefreshRival;
        ChatData.DelegateChat -= OnMsgChat;
        CsharpSingleton<UICommom>.Instance.DelegateArrayChange -= OnChangeArray;
        CsharpSingleton<UICommom>.Instance.DelegateMainCityTitle -= OnTitle;
        CsharpSingleton<UICommom>.Instance.DelegateMainCityCamera -= OnCamera;
        MessageDispatcher.msgAckNewActivityInfo -= AckNewActivity;
        ActivityData.DelegateRefreshTeamNum -= RefreshBossTeamTip;
        CsharpSingleton<GuideAgent>.Instance.ExitModule("MainCity");
    }

    //>>自强不息
    bool CanShowFeastTip()
    {
        // Decides whether the feast tip's parent should be visible. An empty activity dictionary
        // gives false. If any activity has a nonzero needStartTime, the result is true. Otherwise
        // entry 0's first reach item selects a static row, and the result is false only when that
        // row is missing or now lies outside its StartTime–EndTime range. Every other case returns
        // true.
        if (CsharpSingleton<ActivityData>.Instance.m_dicNewActivity.Count == 0)
        {
            return false;
        }
        //红点
        bool HaveStart = false;
        // Stops at the first activity with a nonzero needStartTime. Such an activity skips the
        // date check below entirely.
        foreach (var pair in CsharpSingleton<ActivityData>.Instance.m_dicNewActivity)
        {
            if (pair.Value.needStartTime != 0)
            {
                HaveStart = true;
                break;
            }
        }
        //监测这期活动是否开启了
        if (!HaveStart && CsharpSingleton<ActivityData>.Instance.m_dicNewActivity.ContainsKey(0) &&
           CsharpSingleton<ActivityData>.Instance.m_dicNewActivity[0].lstreach.Count > 0)
        {
            //拿到可领取的条目index
            int index = (int)CsharpSingleton<ActivityData>.Instance.m_dicNewActivity[0].lstreach[0].index;
            //拿到活动的静态表
            NewActivity data = CsharpSingleton<DataLoad>.Instance.GetNewActivity(index);
            // A reach index with no static row hides the tip instead of guessing dates.
            if (null == data)
            {
                return false;
            }
            //判断当前时间是否在活动时间内
            DateTime startTime = DateTimeHelper.Parse(data.StartTime);
            DateTime endTime = DateTimeHelper.Parse(data.EndTime);

            // Both ends are inclusive: now exactly at StartTime or EndTime still counts as inside
            // the activity.
            if (DateTimeHelper.Now < startTime || DateTimeHelper.Now > endTime)
            {
                return false;
            }
        }
        // Also reached when entry 0 is missing or has no reach items, so those cases show the tip.
        return true;
    }

    //自强不式<<

    #region 轮廓发光
    void CanShowOutLight()
    {
        // Gives each city building a plain shader, then swaps in the outline shader with this
        // color when the player's level has reached that feature's unlock value and the feature's
        // guide token is absent from extra data slot 1. ShowFirstTip mirrors the same state on the
        // HUD icon. A null material returns from the whole method, so every building after it, and
        // the closing guild-tip and arena-tip steps, are skipped.
        Color LightColor = new Color(0.14117f, 0.95686f, 0.65882f, 1.0f);
        //grobal已解锁功能
        string extralData = PlayerData.Instance.GetExtraData(1);
        if (null != m_Master)
        {
            // Re-read on every call because InitMaster may have replaced the hero model since the
            // last pass.
            m_MasterRender = m_Master.GetComponentInChildren<SkinnedMeshRenderer>();
        }
        if (null != m_ArenaMesh)
        {
            m_ArenaMaterial = m_ArenaMesh.material;
            if (null == m_ArenaMaterial)
            {
                return;
            }
            // The plain shader is set first so a building that no longer qualifies loses an
            // earlier outline. When the condition below holds, the outline shader replaces it on
            // the same material instance.
            m_ArenaMaterial.shader = Shader.Find("Diffuse");
            m_ArenaMaterialLighting = m_ArenaMesh.material; //竞技场
            if (null == m_ArenaMaterialLighting)
            {
                return;
            }
            ShowFirstTip(ModuleDoor.Arena, false);
            // Example: with ArenaUnlock at 15, a level 16 player without "{49000}" gets the
            // outline. Once the token is recorded, the building stays plain.
            if (false == extralData.Contains("{49000}") && PlayerData.Instance.Level >= CsharpSingleton<DataLoad>.Instance.enumValue("ArenaUnlock"))
            {
                m_ArenaMaterialLighting.shader = _OutLightShder;
                m_ArenaMaterialLighting.SetColor("_OutlineColor", LightColor);
                ShowFirstTip(ModuleDoor.Arena, true);
            }
        }

        // The guild can use either a MeshRenderer or a SkinnedMeshRenderer. When both are
        // assigned, the skinned one read second wins.
        if (null != m_GuildMesh)
        {
            m_GuildMaterial = m_GuildMesh.material;
            m_MaterialLighting = m_GuildMesh.material;
        }

        if (null != m_BLguild)
        {
            m_GuildMaterial = m_BLguild.material;
            m_MaterialLighting = m_BLguild.material;
        }
        //公会
        if (null == m_GuildMaterial)
        {
            // With neither guild renderer assigned, the method stops here, so tower, world boss,
            // activity, shop, equipment, hero and sheep are not processed.
            return;
        }
        if (null == m_MaterialLighting)
        {
            return;
        }
        ShowFirstTip(ModuleDoor.Guild, false);
        // Unlike the other buildings, the guild resets its shader after ShowFirstTip(false), but
        // the effect is the same.
        m_GuildMaterial.shader = Shader.Find("Diffuse");
        if (false == extralData.Contains("{51000}") && PlayerData.Instance.Level >= CsharpSingleton<DataLoad>.Instance.enumValue("GuildUnlock"))
        {
            m_MaterialLighting.shader = _OutLightShder;
            m_MaterialLighting.SetColor("_OutlineColor", LightColor);
            ShowFirstTip(ModuleDoor.Guild, true);
        }

        if (null != m_TowerMesh)
        {
            m_TowerMaterial = m_TowerMesh.material;
            if (null == m_TowerMaterial)
            {
                return;
            }
            m_TowerMaterial.shader = Shader.Find("Diffuse");
            m_TowerMaterialLighting = m_TowerMesh.material;//爬塔
            if (null == m_TowerMaterialLighting)
            {
                return;
            }
            ShowFirstTip(ModuleDoor.Tower, false);
            if (false == extralData.Contains("{53000}") && PlayerData.Instance.Level >= CsharpSingleton<DataLoad>.Instance.enumValue("TowerUnlock"))
            {
                m_TowerMaterialLighting.shader = _OutLightShder;
                m_TowerMaterialLighting.SetColor("_OutlineColor", LightColor);
                ShowFirstTip(ModuleDoor.Tower, true);
            }
        }

        if (null != m_WorldBossMesh)
        {
            m_WorldBossMaterial = m_WorldBossMesh.material;
            if (null == m_WorldBossMaterial)
            {
                return;
            }
            m_WorldBossMaterial.shader = Shader.Find("Diffuse");
            m_WorldBossMaterialLighting = m_WorldBossMesh.material;//世界BOSS
            if (null == m_WorldBossMaterialLighting)
            {
                return;
            }
            ShowFirstTip(ModuleDoor.WorldBoss, false);
            // && binds tighter than ||, so the outline shows when either feature qualifies. For
            // example, a level past SiegeUnlock without "{55000}" outlines it even if "{60000}" is
            // already recorded.
            if (false == extralData.Contains("{55000}") && PlayerData.Instance.Level >= CsharpSingleton<DataLoad>.Instance.enumValue("SiegeUnlock") ||
                false == extralData.Contains("{60000}") && PlayerData.Instance.Level >= CsharpSingleton<DataLoad>.Instance.enumValue("SwordUnlock"))
            {
                m_WorldBossMaterialLighting.shader = _OutLightShder;
                m_WorldBossMaterialLighting.SetColor("_OutlineColor", LightColor);
                ShowFirstTip(ModuleDoor.WorldBoss, true);
            }
        }

        if (null != m_ActivityEctypeMesh)
        {
            m_ActivityEctypeMaterial = m_ActivityEctypeMesh.material;
            if (null == m_ActivityEctypeMaterial)
            {
                return;
            }
            // This entrance uses a cutout shader as its plain state instead of Diffuse.
            m_ActivityEctypeMaterial.shader = Shader.Find("MyUnlit/Cutout/Diffuse");
            m_ActivityMaterialLighting = m_ActivityEctypeMesh.material;//活动副本入口
            if (null == m_ActivityMaterialLighting)
            {
                return;
            }
            ShowFirstTip(ModuleDoor.ActivityEctype, false);
            if (false == extralData.Contains("{45000}") && PlayerData.Instance.Level >= CsharpSingleton<DataLoad>.Instance.enumValue("ActivityLevel") ||
                false == extralData.Contains("{68000}") && PlayerData.Instance.Level >= CsharpSingleton<DataLoad>.Instance.enumValue("BraveLevel"))
            {
                m_ActivityMaterialLighting.shader = _OutLightShder;
                m_ActivityMaterialLighting.SetColor("_OutlineColor", LightColor);
                ShowFirstTip(ModuleDoor.ActivityEctype, true);
            }
        }

        if (null != m_ShopMesh)
        {
            m_ShopMaterial = m_ShopMesh.material;
            if (null == m_ShopMaterial)
            {
                return;
            }
            m_ShopMaterial.shader = Shader.Find("Diffuse");
            m_ShopMaterialLighting = m_ShopMesh.material;//商店
            if (null == m_ShopMaterialLighting)
            {
                return;
            }
            ShowFirstTip(ModuleDoor.Shop, false);
            if (false == extralData.Contains("{46000}") && PlayerData.Instance.Level >= CsharpSingleton<DataLoad>.Instance.enumValue("ShopUnlock"))
            {
                m_ShopMaterialLighting.shader = _OutLightShder;
                m_ShopMaterialLighting.SetColor("_OutlineColor", LightColor);
                ShowFirstTip(ModuleDoor.Shop, true);
            }
        }

        if (null != m_EquMesh)
        {
            m_EquMaterial = m_EquMesh.material;
            if (null == m_EquMaterial)
            {
                return;
            }
            m_EquMaterial.shader = Shader.Find("Diffuse");
            m_EquMaterialLighting = m_EquMesh.material;//武器加
            if (null == m_EquMaterialLighting)
            {
                return;
            }
            ShowFirstTip(ModuleDoor.Profession, false);
            if (false == extralData.Contains("{52000}") && PlayerData.Instance.Level >= CsharpSingleton<DataLoad>.Instance.enumValue("TalentLevel") ||
                false == extralData.Contains("{54000}") && PlayerData.Instance.Level >= CsharpSingleton<DataLoad>.Instance.enumValue("SwitchjobLevel"))
            {
                m_EquMaterialLighting.shader = _OutLightShder;
                m_EquMaterialLighting.SetColor("_OutlineColor", LightColor);
                ShowFirstTip(ModuleDoor.Profession, true);
            }
        }

        // The hero uses the role outline shader. Its last two checks compare against the master
        // hero's own level, not the player level used by the rest.
        if (null != m_MasterRender)
        {
            m_MasterMaterial = m_MasterRender.material;
            if (null == m_MasterMaterial)
            {
                return;
            }
            m_MasterMaterial.shader = Shader.Find("Velvovik/Unlit/Transparent Cutout");
            m_MasterMaterialLighting = m_MasterRender.material;//英雄
            if (null == m_MasterMaterialLighting)
            {
                return;
            }
            ShowFirstTip(ModuleDoor.Master, false);
            // The hero is outlined when any one of the seven feature conditions holds.
            if (false == extralData.Contains("{48000}") && PlayerData.Instance.Level >= CsharpSingleton<DataLoad>.Instance.enumValue("EnchantUnlock") ||
                false == extralData.Contains("{50000}") && PlayerData.Instance.Level >= CsharpSingleton<DataLoad>.Instance.enumValue("ResolveLevel") ||
                false == extralData.Contains("{47500}") && PlayerData.Instance.Level >= CsharpSingleton<DataLoad>.Instance.enumValue("StrengthUnlock") ||
                false == extralData.Contains("{47000}") && PlayerData.Instance.Level >= CsharpSingleton<DataLoad>.Instance.enumValue("MasterStarUnlock") ||
                false == extralData.Contains("{65000}") && PlayerData.Instance.Level >= CsharpSingleton<DataLoad>.Instance.enumValue("RelicLevel") ||
                false == extralData.Contains("{66000}") && (int)PlayerData.Instance.GetMasterEctype().Level >= CsharpSingleton<DataLoad>.Instance.enumValue("JewelLevel") ||
                false == extralData.Contains("{67000}") && (int)PlayerData.Instance.GetMasterEctype().Level >= CsharpSingleton<DataLoad>.Instance.enumValue("JewelWashLevel"))
            {
                m_MasterMaterialLighting.shader = _RoleOutLightShader;
                m_MasterMaterialLighting.SetColor("_OutlineColor", LightColor);
                ShowFirstTip(ModuleDoor.Master, true);
            }
        }
        if(null != m_SheepMesh)
        {
            m_SheepMaterial = m_SheepMesh.material;
            if(null == m_SheepMaterial)
            {
                return;
            }
            m_SheepMaterial.shader = Shader.Find("Velvovik/Unlit/Transparent Cutout");
            m_SheepMaterilLighting = m_SheepMesh.material;
            if (null == m_SheepMaterilLighting)
            {
                return;
            }
            ShowFirstTip(ModuleDoor.Sheep, false);
            // The sheep reuses the role outline shader like the hero, because both are skinned
            // models.
            if (false == extralData.Contains("{58000}") && PlayerData.Instance.Level >= CsharpSingleton<DataLoad>.Instance.enumValue("SheepUnlock"))
            {
                m_SheepMaterilLighting.shader = _RoleOutLightShader;
                m_SheepMaterilLighting.SetColor("_OutlineColor", LightColor);
                ShowFirstTip(ModuleDoor.Sheep, true);
            }
        }

        // ShowGuildTip only ever turns the guild badge on, so this pass is where it is turned off.
        // It runs only when no earlier return fired.
        m_GuildTip.SetActiveEx(false);
        ShowArenaTip(null);
    }
    #endregion

    /// <summary>
    /// Looks up the icon by the enum's integer value. An index outside m_IconList or a null entry
    /// is ignored, so a short inspector list simply skips missing modules.
    /// </summary>
    private void ShowFirstTip(ModuleDoor module, bool show)
    {
        int index = (int)module;
        if (index < 0 || index >= m_IconList.Count)
        {
            return;
        }
        if (null == m_IconList[index])
        {
            return;
        }
        m_IconList[index].ShowFirstTip(show);
    }

    public void EnableSlide(bool enable)
    {
        // Dereferences m_SlideControl without the null check used in Start and OnDestroy.
        m_SlideControl.enableDrag = enable;
    }

    void OnProcess(msgAckFirstRechargeAward msg)
    {
        // Once the first-recharge award reply arrives, the first-pay button is hidden for the rest
        // of this scene.
        m_FirstPay.SetActiveEx(false);
    }

    /// <summary>
    /// Polled from Update. With no new activities the tip is hidden. The first activity with a
    /// nonzero needStartTime decides alone: the tip shows if any of its reach items can be claimed
    /// and has not been taken. When none has started, the tip shows if any of extra data slots 12,
    /// 13 or 14 is blank.
    /// </summary>
    void SetFeastTip()
    {
        if(CsharpSingleton<ActivityData>.Instance.m_dicNewActivity.Count == 0)
        {
            m_FeastTip.SetActiveEx(false);
            return;
        }
        //首先判断活动是不是开启了
        bool HaveStart = false;
        foreach(var pair in CsharpSingleton<ActivityData>.Instance.m_dicNewActivity)
        {
            if(pair.Value.needStartTime != 0)
            {
                HaveStart = true;
                //真正开启的状态
                bool thisWillShow = false;
                // Stops at the first claimable, unclaimed item. The outer break below ensures
                // later started activities are never looked at.
                foreach (var re in pair.Value.lstreach)
                {
                    if (CsharpSingleton<ActivityData>.Instance.CanGetNewActivityItem((int)pair.Value.type, (int)re.index) && !re.getAward)
                    {
                        thisWillShow = true;
                        m_FeastTip.SetActiveEx(true);
                        break;
                    }

                }
                if (!thisWillShow)
                    m_FeastTip.SetActiveEx(false);
                break;
            }
        }

        //没有开启的状态
        if (!HaveStart)
        {
            // Blank in any of the three slots is enough to show the tip.
            m_FeastTip.SetActiveEx(StringHelper.IsNullOrBlank(PlayerData.Instance.GetExtraData(12)) || StringHelper.IsNullOrBlank(PlayerData.Instance.GetExtraData(13)) || StringHelper.IsNullOrBlank(PlayerData.Instance.GetExtraData(14)));
        }
    }

    /// <summary>
    /// Polled from Update. Finds an unclaimed award in an online-time event that is running, reads
    /// its required online seconds, and shows either a countdown or a ready state with "00:00:00".
    /// The label is hidden when there is no event, the award is claimed, or the event is out of
    /// time.
    /// </summary>
    void SetOnlineAwardTime()
    {
        int time = 0;
        EventAward eventData = null; 
        // Online time is counted per day: the first poll on a new date zeroes the total and
        // restarts the reference time at now.
        if(!DateTimeHelper.SameDate(DateTimeHelper.Now,CsharpSingleton<ActivityData>.Instance.SinceOnlineTime))
        {
            CsharpSingleton<ActivityData>.Instance.TotalOnLineTime = 0;
            CsharpSingleton<ActivityData>.Instance.SinceOnlineTime = DateTimeHelper.Now;
        }


        if (CsharpSingleton<ActivityData>.Instance.m_DicActivityEvent.Count == 0)
        {
            m_LabelOnlineTimeAward.SetParentActiveEx(false);
            return;
        }
        // Scans every running online-time event. The break only leaves the award loop, so a later
        // matching event overwrites ids found in an earlier one.
        foreach (var actPair in CsharpSingleton<ActivityData>.Instance.m_DicActivityEvent)
        {
            if (actPair.Value.type == clientmsg.EventType.EventType_OnlineTime &&
                CsharpSingleton<ActivityData>.Instance.ActivityIsInTime((int)actPair.Value.ID))
            {
                if(!CsharpSingleton<ActivityData>.Instance.m_DicPlayerActivityEvent.ContainsKey((int)actPair.Value.ID))
                {
                    // These returns leave the label and tip exactly as the previous poll set them.
                    return;
                }

                if(CsharpSingleton<ActivityData>.Instance.m_DicPlayerActivityEvent[(int)actPair.Value.ID].awardData == null)
                {
                    return;
                }

                foreach(var awardpair in CsharpSingleton<ActivityData>.Instance.m_DicPlayerActivityEvent[(int)actPair.Value.ID].awardData)
                {
                    if(!awardpair.get)
                    {
                        _eventID = (int)actPair.Value.ID;
                        _awardID = (int)awardpair.ID;
                        break;
                    }
                }
            }
        }

        // Both ids zero means no unclaimed award has ever been found, since the fields start at
        // zero.
        if(_eventID == 0 && _awardID == 0)
        {
            m_LabelOnlineTimeAward.SetParentActiveEx(false);
            return;
        }

        if (!CsharpSingleton<ActivityData>.Instance.m_DicActivityEvent.ContainsKey(_eventID))
        {
            m_LabelOnlineTimeAward.SetParentActiveEx(false);
            return;
        }

        if (CsharpSingleton<ActivityData>.Instance.m_DicActivityEvent[_eventID].bin.eventAward == null)
        {
            m_LabelOnlineTimeAward.SetParentActiveEx(false);
            return;
        }

        // If several awards share the id, the last one in the list is used.
        foreach(var item in CsharpSingleton<ActivityData>.Instance.m_DicActivityEvent[_eventID].bin.eventAward)
        {
            if (item.ID == _awardID)
            {
                eventData = item;
            }
        }

        if (eventData != null)
        {
            // The last CheckType_OnlineTime check gives the required seconds. Without such a
            // check, time stays 0 and the award counts as reached.
            foreach (var check in eventData.check)
            {
                if (check.type == CheckType.CheckType_OnlineTime)
                {
                    time = (int)check.value;
                }
            }

            // Enough accumulated time already makes the award ready, regardless of the clock.
            if (CsharpSingleton<ActivityData>.Instance.TotalOnLineTime >= time)
            {
                m_OnlinAwardTipObj.SetActiveEx(true);
                m_LabelOnlineTimeAward.SetTextEx("00:00:00");
                
            }else
            {
                m_LabelOnlineTimeAward.SetParentActiveEx(true);
                time -= CsharpSingleton<ActivityData>.Instance.TotalOnLineTime;
                // Remaining seconds are added to the day's reference time, not to now. Example:
                // required 600, total 200, reference 10:00:00 → due at 10:06:40; at 10:05:00 the
                // label reads 00:01:40.
                DateTime future = CsharpSingleton<ActivityData>.Instance.SinceOnlineTime + new TimeSpan(0, 0, time);
                TimeSpan interval = future - DateTimeHelper.Now;
                if (interval.TotalSeconds > 0)
                {
                    // SetShowMinutes supplies the two-digit padding. The trailing "[-]" closes a
                    // color tag in the label text.
                    m_LabelOnlineTimeAward.SetTextEx(StringHelper.FormatEx("{0:D2}:{1:D2}:{2:D2}[-]", SetShowMinutes(interval.Hours), SetShowMinutes(interval.Minutes), SetShowMinutes(interval.Seconds)));
                    m_OnlinAwardTipObj.SetActiveEx(false);
                }
                else
                {
                    m_OnlinAwardTipObj.SetActiveEx(true);
                    m_LabelOnlineTimeAward.SetTextEx("00:00:00");
                }
            }
        }

        // Hides the label once the selected award is marked as claimed.
        foreach (var item in CsharpSingleton<ActivityData>.Instance.m_DicPlayerActivityEvent[_eventID].awardData)
        {
            if(item.ID == _awardID)
            {
                m_LabelOnlineTimeAward.SetParentActiveEx(!item.get);
            }
        }

        // Hides the label again when the event has ended, overriding the steps above.
        if(CsharpSingleton<ActivityData>.Instance.m_DicPlayerActivityEvent.ContainsKey(_eventID) 
            && !CsharpSingleton<ActivityData>.Instance.ActivityIsInTime(_eventID))
        {
            m_LabelOnlineTimeAward.SetParentActiveEx(false);
        }
    }

    /// <summary>
    /// Checks in order: event ended, no award found, award already claimed, then ActivityData's own
    /// readiness check. Each failure shows its own tip. On success, the request is sent and the
    /// ready marker is hidden until the next poll recomputes it.
    /// </summary>
    public void ReqAwardOnline()
    {
        if(CsharpSingleton<ActivityData>.Instance.m_DicPlayerActivityEvent.ContainsKey(_eventID) 
            && !CsharpSingleton<ActivityData>.Instance.ActivityIsInTime(_eventID))
        {
            SceneCommon.Instance.ShowTips(CsharpSingleton<DataLoad>.Instance.GetClientTips("MainCity1"));
            return;
        }

        if (_eventID == 0 && _awardID == 0)
        {
            SceneCommon.Instance.ShowTips(CsharpSingleton<DataLoad>.Instance.GetClientTips("MainCity2"));
            return;
        }

        if (CsharpSingleton<ActivityData>.Instance.m_DicPlayerActivityEvent.ContainsKey(_eventID))
        {
            foreach (var a in CsharpSingleton<ActivityData>.Instance.m_DicPlayerActivityEvent[_eventID].awardData)
            {
                if (a.ID == _awardID)
                {
                    if(a.get)
                    {
                        SceneCommon.Instance.ShowTips(CsharpSingleton<DataLoad>.Instance.GetClientTips("MainCity2"));
                        return;
                    }
                }
            }
        }

        if(CsharpSingleton<ActivityData>.Instance.CanGetOnlineAward())
        {
            NetMsg.Instance.SendReqEventGetOnlineTimeAward(_eventID, _awardID, 0);
            m_OnlinAwardTipObj.SetActiveEx(false);
        }else
        {
            SceneCommon.Instance.ShowTips(CsharpSingleton<DataLoad>.Instance.GetClientTips("MainCity3"));
        }
    }

    /// <summary>
    /// Pads to two digits: 0 → "00", 7 → "07", 42 → "42". Values from 100 up are returned as they
    /// are.
    /// </summary>
    private string SetShowMinutes(int minutes)
    {
        if(minutes == 0)
        {
            return "00";
        }else if(minutes < 10)
        {
            return "0"+minutes;
        }else
        {
            return minutes.ToString();
        }
    }


    /// <summary>
    /// Polled from Update. It mirrors UI_Shop's secret-shop flag on the walker, calling Appear or
    /// Disappear before changing its active state.
    /// </summary>
    void LookOutSecretShop()
    {
        if (null == _SecretWalker)
        {
            return;
        }

        bool appear = UI_Shop.IsSecretShopAppear;
        if (appear)
        {
            _SecretWalker.Appear();
        }
        else
        {
            _SecretWalker.Disappear();
        }
        _SecretWalker.SetActiveEx(appear);
    }

    /// <summary>
    /// Invoked by name from Start after the camera tour. It shows this component again before the
    /// guide starts.
    /// </summary>
    void StartGuide11000()
    {
        this.SetActiveEx(true);
        CsharpSingleton<GuideAgent>.Instance.StartGuide(11000, false);
    }

    /// <summary>
    /// On a new wing, any child named "wing" is destroyed and the current wing model is attached to
    /// the hero's spine bone. A WingID with no equip data leaves the hero without wings.
    /// </summary>
    void OnProcess(msgNotifyNewWing msg)
    {
        if (null == m_Master)
        {
            return;
        }
        Transform bestAllChild = m_Master.transform.GetBestAllChild("wing");
        if (null != bestAllChild)
        {
            // Destroy is deferred to the end of the frame, so the old and new wing exist together
            // until then. The new one is found by name only after the old is gone.
            Destroy(bestAllChild.gameObject);
        }
        EquipData equipData = CsharpSingleton<DataLoad>.Instance.GetEquipData(PlayerData.Instance.WingID);
        if (equipData != null)
        {
            Transform parent = m_Master.transform.GetBestAllChild("Bip01 Spine1");
            if (null == parent)
            {
                return;
            }
            GameObject resObj = CsharpSingleton<PSLoadPrefab>.Instance.InstantiateModel(equipData.Model);
            if (null == resObj)
            {
                return;
            }
            // The name "wing" is what both the removal above and the show-wing handler below
            // search for, so it must stay in step with them.
            resObj.name = "wing";
            resObj.transform.InitParentAndTransform(parent);
            resObj.SetActiveEx(PlayerData.Instance.ShowWing);
        }
    }

    /// <summary>
    /// Shows or hides the existing wing object without rebuilding it. Nothing changes if the hero
    /// has no wing.
    /// </summary>
    void OnProcess(msgAckChangeShowWing msg)
    {
        Transform trans = m_Master.transform.GetBestAllChild("wing");
        if (null == trans)
        {
            return;
        }
        trans.SetActiveEx(PlayerData.Instance.ShowWing);
    }

    void OnChangeArray()
    {
        // A formation change rebuilds all retinue walkers, because the retinue list may now
        // differ.
        InitWalkers();
    }

    void OnTitle(bool value)
    {
        m_Title.SetActiveEx(value);
    }

    void OnCamera(bool value)
    {
        // Toggles the city camera and this GameObject together, so Update polling pauses while the
        // city is hidden.
        m_MainCityCamera.SetActiveEx(value);
        gameObject.SetActive(value);
        
    }

    /// <summary>
    /// Recomputes all HUD badges and countdowns from the data singletons. Update calls it every 30
    /// frames and Start calls it once. It ends by repositioning both tip grids so hidden badges
    /// leave no gaps.
    /// </summary>
    void SetTips()
    {
        SwitchTaskTip();
        SwitchSignTip();
        bool achievement = CsharpSingleton<AchievementData>.Instance.SetAchievementTip();
        bool friend = CsharpSingleton<FriendData>.Instance.m_ApplyList.Count > 0;
        m_AchievementTip.SetActiveEx(achievement);
        // The guild badge is evaluated only for guild members. Non-members keep whatever state
        // CanShowOutLight last set.
        if (CsharpSingleton<GuildData>.Instance.GuildID != 0)
            ShowGuildTip();

        m_MailTip.SetActiveEx(CsharpSingleton<Maildata>.Instance._listUnReadMials.Count > 0);
        m_FriendTip.SetActiveEx(friend);
        // The bottom-right badge shows when either the achievement badge or the friend-request
        // badge would.
        m_BottomRightTip.SetActiveEx(achievement ? true : friend);

        // The pet badge appears once five or more seeks are left.
        m_PetTip.SetActiveEx(CsharpSingleton<PetData>.Instance._seekLeftTimes >= 5 );

        //可领取活动
        if(CsharpSingleton<ActivityData>.Instance.GetActivityLst1() != null)
        {
            // With sharing open, a pending share also lights the activity badge. The null and
            // non-null list cases differ only in whether HadPrizes is consulted.
            if(ActivityData._ShareFunction == ActivityData._ShareType.OpenShare)
            {
                m_ActivityTip1.SetActiveEx(CsharpSingleton<ActivityData>.Instance.HadPrizes(CsharpSingleton<ActivityData>.Instance.GetActivityLst1()) || CsharpSingleton<ActivityData>.Instance.CanEat() || CsharpSingleton<ActivityData>.Instance.SetMark() || CsharpSingleton<ActivityData>.Instance.Share == false);
            }else
            {
                m_ActivityTip1.SetActiveEx(CsharpSingleton<ActivityData>.Instance.HadPrizes(CsharpSingleton<ActivityData>.Instance.GetActivityLst1()) || CsharpSingleton<ActivityData>.Instance.CanEat() || CsharpSingleton<ActivityData>.Instance.SetMark());
            }

        }else
        {
            if(ActivityData._ShareFunction == ActivityData._ShareType.OpenShare)
            {
                m_ActivityTip1.SetActiveEx(CsharpSingleton<ActivityData>.Instance.CanEat() || CsharpSingleton<ActivityData>.Instance.SetMark() || CsharpSingleton<ActivityData>.Instance.Share == false);
            }else
            {
                m_ActivityTip1.SetActiveEx(CsharpSingleton<ActivityData>.Instance.CanEat() || CsharpSingleton<ActivityData>.Instance.SetMark() || CsharpSingleton<ActivityData>.Instance.Share == false);
            }

        }

        if(CsharpSingleton<ActivityData>.Instance.GetActivityLst2() != null)
        {
            m_ActivityTip2.SetActiveEx(CsharpSingleton<ActivityData>.Instance.HadPrizes(CsharpSingleton<ActivityData>.Instance.GetActivityLst2()));
        }else
        {
            m_ActivityTip2.SetActiveEx(false);
        }

        //扭蛋机免费
        m_GachaTip.SetActiveEx(CsharpSingleton<GachaDate>.Instance.IsGachaHasFree());

        //首充
        CsharpSingleton<ActivityData>.Instance.GetFirstPayInfo();
        // The tip shows only when the first-pay reward is unclaimed and _Pay is nonzero. A claimed
        // reward also hides the button itself.
        if (CsharpSingleton<ActivityData>.Instance.m_DicActivityEvent.ContainsKey(CsharpSingleton<ActivityData>.Instance.FirstPayEventID))
        {
            if (CsharpSingleton<ActivityData>.Instance.BoolAlreadyAward(CsharpSingleton<ActivityData>.Instance.FirstPayEventID, CsharpSingleton<ActivityData>.Instance.FirstPayIndex) == false
                && (int)PlayerData.Instance._Pay != 0)
                m_FirstPayTip.SetActiveEx(true);
            else
                m_FirstPayTip.SetActiveEx(false);

            if (CsharpSingleton<ActivityData>.Instance.BoolAlreadyAward(CsharpSingleton<ActivityData>.Instance.FirstPayEventID, CsharpSingleton<ActivityData>.Instance.FirstPayIndex))
                m_FirstPay.SetActiveEx(false);
        }

        //聊天
        m_ChatTip.SetActiveEx(CsharpSingleton<ChatData>.Instance.WhisperChatNum > 0);

        //VIP返利
        m_VipGobj.SetActiveEx(PlayerData.Instance.IsHavePayRebate);
        m_VipTip.SetActiveEx(PlayerData.Instance.IsHaveVipAwards());

        //公会boss
        GuildBossTip();
        m_EuipeBtnGo.SetActiveEx(PlayerData.Instance.Level >= CsharpSingleton<DataLoad>.Instance.enumValue("StrengthUnlock"));

        //赛羊
        DateTime now = DateTimeHelper.Now;
        // Both bounds are inclusive, so the pet race icon is visible from the exact start time
        // through the exact end time.
        if (now.TimeOfDay >= GlobalValue.TimePetRaceStartTime && DateTimeHelper.Now.TimeOfDay <= GlobalValue.TimePetRaceEndTime)
            m_PetRaceIconObj.SetActiveEx(true);
        else
            m_PetRaceIconObj.SetActiveEx(false);

        // Reposition runs after every badge toggle above so that the grids lay out only the
        // visible children.
        m_RightTopGripTip.Reposition();
        m_RightBottomGripTip.Reposition();

        m_MonthCardAward.SetActiveEx(PlayerData.Instance.IsHaveMonthCardAward());

        //大乱斗
        COC_CountDownTip();
    }

    /// <summary>
    /// Shows the COC settlement countdown while COCData asks for it. A target already in the past
    /// is clamped to zero, so the label stays at 00:00:00 instead of going negative.
    /// </summary>
    void COC_CountDownTip()
    {
        if(!COCData.Instance.IsNeedShowSettlementCountDown())
        {
            m_COCSettleCountDownGo.SetActiveEx(false);
            return;
        }
        m_COCSettleCountDownGo.SetActiveEx(true);
        TimeSpan interval2 = COCData.Instance.CalculateLasteRefeshTime() - DateTimeHelper.Now;
        if(interval2.TotalSeconds <= 0)
        {
            interval2 = new TimeSpan(0);
        }
        m_LabelCOCsettlementTime.SetTextEx(StringHelper.FormatEx("{0:D2}:{1:D2}:{2:D2}", interval2.Hours, interval2.Minutes, interval2.Seconds));
    }

    /// <summary>
    /// Below the guild unlock level the countdown is hidden. Otherwise it counts down to the end of
    /// whichever of the two daily guild boss windows contains now. Both window bounds are
    /// exclusive, so at the exact start or end time the countdown is hidden.
    /// </summary>
    void GuildBossTip()
    {
        if (PlayerData.Instance.Level < CsharpSingleton<DataLoad>.Instance.enumValue("GuildUnlock"))
        {
            m_GuildBossTip.SetParentActiveEx(false);
        }
        else
        {
            TimeSpan now = DateTimeHelper.Now.TimeOfDay;
            if (now > GlobalValue.LuanchGuildBossStart && now < GlobalValue.LuanchGuildBossEnd)
            {
                //显示时间
                TimeSpan interval = GlobalValue.LuanchGuildBossEnd - now;
                m_GuildBossTip.SetParentActiveEx(true);
                m_GuildBossTip.SetTextEx(StringHelper.FormatEx("{0:D2}:{1:D2}:{2:D2}", interval.Hours, interval.Minutes, interval.Seconds));
            }
            else if (now > GlobalValue.DinnerGuildBossStart && now < GlobalValue.DinnerGuildBossEnd)
            {
                TimeSpan interval = GlobalValue.DinnerGuildBossEnd - now;
                m_GuildBossTip.SetParentActiveEx(true);
                m_GuildBossTip.SetTextEx(StringHelper.FormatEx("{0:D2}:{1:D2}:{2:D2}", interval.Hours, interval.Minutes, interval.Seconds));
            }
            else
            {
                m_GuildBossTip.SetParentActiveEx(false);
            }
        }
    }

    /// <summary>
    /// Lights the arena record badge when the player's most recent defense is newer than
    /// ArenaData.RecordTime. With no records the badge is hidden. The parameter is not read, so
    /// Start and CanShowOutLight pass null.
    /// </summary>
    void ShowArenaTip(msgRefreshPVPFightRecord msg)
    {
        if (CsharpSingleton<ArenaData>.Instance.m_RecordList.Count == 0)
        {
            m_RecondTip.SetActiveEx(false);
            return;
        }

        DateTime time = DateTime.MinValue;
        // Sorts ArenaData's own list in place, newest first, so other readers of m_RecordList also
        // see the new order.
        CsharpSingleton<ArenaData>.Instance.m_RecordList.Sort((x, y) =>
                                                              {
                                                                  return (int)(y.fight_time - x.fight_time);
                                                              });

        foreach (PVPFightRecord record in CsharpSingleton<ArenaData>.Instance.m_RecordList)
        {
            // The first record, after sorting, where this player defended gives the newest defense
            // time. With none, time stays at DateTime.MinValue and the badge stays off.
            if (record.def_name.Equals(PlayerData.Instance.Name))
            {
                time = DateTimeHelper.FromTimestamp(record.fight_time);
                break;
            }
        }
        if (CsharpSingleton<ArenaData>.Instance.RecordTime < time)
        {
            m_RecondTip.SetActiveEx(true);
        }
        else
        {
            m_RecondTip.SetActiveEx(false);
        }
    }

    /// <summary>
    /// Turns the guild badge on when a pet has uncollected hunt rewards or the guild has not been
    /// signed today. It never turns it off; CanShowOutLight does that.
    /// </summary>
    void ShowGuildTip()
    {
        if (CsharpSingleton<PetData>.Instance.m_UPPets.Count > 0)
        {
            foreach (var pair in CsharpSingleton<PetData>.Instance.m_UPPets)
            {
                // HuntCd is the slot length in seconds. Both counts below divide seconds since
                // 1970 by it, rounding up.
                int cd = CsharpSingleton<DataLoad>.Instance.enumValue("HuntCd");
                int shouldCount;
                int gotCount;

                // Example with cd = 100: now at 1050 s gives shouldCount 11, and a reward time of
                // exactly 1000 s gives gotCount 10. The difference of 1 turns the badge on, unless
                // the branch below raises gotCount to 11.
                TimeSpan ts1 = DateTimeHelper.Now - new DateTime(1970, 1, 1);
                TimeSpan ts2 = pair.Value.RewardTime - new DateTime(1970, 1, 1);

                if ((int)ts1.TotalSeconds % cd != 0)
                {
                    shouldCount = (int)ts1.TotalSeconds / cd + 1;
                }
                else
                {
                    shouldCount = (int)ts1.TotalSeconds / cd;
                }
                if ((int)ts2.TotalSeconds % cd != 0)
                {
                    gotCount = (int)ts2.TotalSeconds / cd + 1;
                }
                else
                {
                    gotCount = (int)ts2.TotalSeconds / cd;
                    // A reward time that lands exactly on a slot boundary counts one more slot
                    // when the hours part of the span is 0, 6, 12 or 18.
                    if (ts2.Hours == 6 || ts2.Hours == 0 || ts2.Hours == 12 || ts2.Hours == 18)
                    {
                        gotCount = (int)ts2.TotalSeconds / cd + 1;
                    }
                }
                if (shouldCount - gotCount > 0)
                {
                    m_GuildTip.SetActiveEx(true);
                    break;
                }
            }
        }

        // An unsigned guild day also lights the badge.
        if (!DateTimeHelper.SameDate(CsharpSingleton<GuildData>.Instance.SignTime, DateTimeHelper.Now))
        {
            m_GuildTip.SetActiveEx(true);
        }
    }

    /// <summary>
    /// Rebuilds retinue walkers for the current formation. Nothing happens when there are no spawn
    /// areas. Retinue entries beyond the number of areas are skipped: 4 members and 3 areas give 3
    /// walkers.
    /// </summary>
    void InitWalkers()
    {
        if (ListHelper.IsNullOrEmpty(_WalkerAreas))
        {
            return;
        }

        DestroyWalkers();


        List<int> retinue = PlayerData.Instance.EctypeRetinue();

        for (int i = 0; i < retinue.Count; i++)
        {
            if (i < _WalkerAreas.Count)
            {
                LoadRetinue(retinue[i], _WalkerAreas[i]);
            }
        }
    }

    /// <summary>
    /// Only asks the server for rival data. The reply arrives through OnMsgEncouterData, which
    /// builds the walker.
    /// </summary>
    void InitEncouterWalker()
    {
        if (CsharpSingleton<EncounterData>.Instance.IsEncounterOpen())
        {
            NetMsg.Instance.SendMsgEngagementData();
        }
    }
    /// <summary>
    /// Destroys each walker's GameObject. Entries already destroyed compare equal to null in Unity
    /// and are skipped.
    /// </summary>
    void DestroyWalkers()
    {
        for (int i = 0; i < m_listWalkers.Count; i++)
        {
            if (null != m_listWalkers[i])
            {
                Destroy(m_listWalkers[i].gameObject);
            }
        }
    }

    /// <summary>
    /// Updates the money and diamond labels only when their text differs from PlayerData. The
    /// tweens play only when anim is true, which resource refreshes pass and Start does not, so
    /// entering the city does not flash them. It returns early if any of the five widgets is
    /// unassigned.
    /// </summary>
    void InitTitle(bool anim)
    {
        if (null == m_LabelMoney || null == m_TweenMoney || null == m_LabelDiamond || null == m_TweenDiamond || null == m_LabelAP)
        {
            return;
        }

        if (m_LabelMoney.text != PlayerData.Instance.Money.ToString())
        {
            m_LabelMoney.SetTextEx(PlayerData.Instance.Money.ToString());
            if (anim)
            {
                m_TweenMoney.PlayForward();
            }
        }

        if (m_LabelDiamond.text != PlayerData.Instance.Diamond.ToString())
        {
            m_LabelDiamond.SetTextEx(PlayerData.Instance.Diamond.ToString());
            if (anim)
            {
                m_TweenDiamond.PlayForward();
            }
        }

        UpdateAction();
    }
    /// <summary>
    /// Repositions every icon after a drag. Then, for icons whose first-time tip is showing, it
    /// lights the left or right edge arrow when the icon lies beyond the screen half-width less 25.
    /// Both arrows are reset first, so they reflect only the current position.
    /// </summary>
    private void OnSlideDrag()
    {
        if (ListHelper.IsNullOrEmpty(m_IconList))
        {
            return;
        }

        m_LeftFirstTip.SetActiveEx(false);
        m_RightFirstTip.SetActiveEx(false);
        foreach (var icon in m_IconList)
        {
            if(null != icon)
            {
                icon.Reposition();
            }
            
            if (null == icon || !icon.IsShowFirstTip())
            {
                continue;
            }
            Vector3 pt = icon.transform.localPosition;

            // Example: a camera 1280 pixels wide gives thresholds of −615 and 615. An icon at x =
            // −700 lights the left arrow and one at x = 0 lights neither.
            if (pt.x < (-m_UICamera.cachedCamera.pixelWidth/2f + 25))
            {
                m_LeftFirstTip.SetActiveEx(true);
            }
            else if (pt.x > (m_UICamera.cachedCamera.pixelWidth/2f - 25))
            {
                m_RightFirstTip.SetActiveEx(true);
            }
        }
    }

    /// <summary>
    /// Handles a tap on the 3D city. It ignores taps with no main camera, taps within a second of
    /// the last accepted one, and taps while the camera is gazing. It then raycasts from the
    /// pointer and chooses a handler by name.
    /// </summary>
    public void OnClick()
    {
        if (null == Camera.main)
        {
            return;
        }

        TimeSpan ts = DateTime.Now - m_LastTime;
        if (ts.TotalSeconds < 1)
        {
            return;
        }
        // The timestamp is updated only after both earlier guards pass, so dropped taps do not
        // extend the one-second window.
        m_LastTime = DateTime.Now;

        if (m_MainCityCamera.isGazeing)
        {
            return;
        }

        Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
        RaycastHit ray_hit;

        // Only the "Default" and "jingtaiobj" layers are hit. Retinue walkers are put on the
        // "player" layer by LoadRetinue, so they are not clickable, while the rival is put on
        // "Default" and is.
        if (Physics.Raycast(ray, out ray_hit, 1000f, (int)LayerMaskExtensions.NamesToMask(new string[] { "Default", "jingtaiobj" })))
        {
            GameObject obj = ray_hit.collider.gameObject;
            UnGazeAt(0.5f);
            NGUITools.PlaySound(m_AnniuClip);
    
            // The first matching name fragment wins, so the order of this chain matters when a
            // name contains more than one fragment.
            if (obj.name.Contains("zhucheng_baicengta"))
            {
                OnTowerClick(obj);
            }
            else if (obj.name.Contains("zhucheng_yingxiongzhaomu"))
            {
                OnGachaClick(obj);
            }
            else if (obj.name.Contains("zhucheng_zahuodian"))
            {
                OnShopClick(obj);
            }
            else if (obj.name.Contains("zhucheng_wuqijia"))
            {
                OnProfessionClick(obj);
            }
            else if (obj.name.Contains("zhucheng_renwu"))
            {
                OnTaskClick(obj);
            }
            else if (obj.name.Contains("zhucheng_youxiang"))
            {
                OnMailClick(obj);
            }
            else if (obj.name.Contains("zhucheng_baoguo"))
            {
                OnBtnBag();
            }
            else if (obj.name.Contains("Master"))
            {
                OnHeroArrayClick(obj);
            }
            else if (obj.name.Contains("zhucheng_fuben"))
            {
                OnMainLandClick(obj);
            }
            else if (obj.name.Contains("zhucheng_sword"))
            {
                OnWarSwordClick(obj);
            }
            else if (obj.name.Contains("zhucheng_jingjichang"))
            {
                OnArenaClick(obj);
            }
            else if (obj.name.Contains("zhucheng_gonghui"))
            {
                OnGuildClick();
            }
            else if (obj.name.Contains("zhucheng_gonggao"))
            {
                GetRankInfo();
            }
            else if (obj.name.Contains("huodongfb"))
            {
                OnStoneTouch();
            }
            else if (obj.name.Contains("TYyang"))
            {
                OnValley();
            }
            else if(obj.name.Contains("TYshirenmo"))
            {
                OnSecretShop();
            }
            
            // Checked separately from the chain, so a hit can trigger both a building handler and
            // the encounter UI.
            if(null != _EncounterRivalWalker && obj.name.Contains(_EncounterRivalWalker.name))
            {
                SceneCommon.Instance.OpenUI(UIFlag.UI_Encounter);
            }
        }
    }

    /// <summary>
    /// Does nothing when the "shield" value is 1. From level 18 it requests rank data and lets
    /// AckRankInfo open the window. Below that, it shows the arena unlock hint if the arena is
    /// locked, or opens the rank window directly otherwise.
    /// </summary>
    void GetRankInfo()
    {
        if (CsharpSingleton<DataLoad>.Instance.enumValue("shield") == 1)
        {
            return;
        }

        if (PlayerData.Instance.Level >= 18)
        {
            NetMsg.Instance.SendReqRankInfo(EOrderType.eOrderType_Power);
            // Records the request time under key 1 of RankData's refresh-time dictionary as a
            // string.
            CsharpSingleton<RankData>.Instance.m_DicRefreshTime[1] = DateTimeHelper.Now.ToString();
        }
        else
        {
            if (PlayerData.Instance.Level < CsharpSingleton<DataLoad>.Instance.enumValue("ArenaUnlock"))
            {
                // The hint is turned off and then on so that an already visible hint is activated
                // again.
                m_ShowHint.SetActiveEx(false);
                m_ShowHint.SetActiveEx(true);
                m_HintLabel.SetTextEx("[ffd800]Lv[-][ff0000]" + CsharpSingleton<DataLoad>.Instance.enumValue("ArenaUnlock").ToString() + "[-]" + CsharpSingleton<DataLoad>.Instance.GetClientTips("MainCity4"));
                return;
            }
            SceneCommon.Instance.OpenUI(UIFlag.UI_Rank);
        }
    }

    void AckRankInfo(msgAckOrderInfo msg)
    {
        // Later replies are ignored until OnCloseUI sees UI_Rank close and clears the flag.
        if (isOpen)
            return;

        SceneCommon.Instance.OpenUI(UIFlag.UI_Rank);
        isOpen = true;
    }
    
    void OnKey(GameObject o, KeyCode key)
    {
        if (key == KeyCode.LeftArrow)
        {
            m_TestForm.SetActiveEx(true);
        }
    }

    void OnRecource(msgRefreshResource msg)
    {
        // Plays the currency tweens for values that changed.
        InitTitle(true);
    }

    void OnMasterSwitch(msgUserSetFormationRes msg)
    {
        // Both formation replies rebuild the hero model, because the master hero may have changed.
        InitMaster();
    }

    void OnMsgFormationSwitch(msgUserFormationUseRes msg)
    {
        InitMaster();
    }

    /// <summary>
    /// The old rival is always removed first. A reply with no data leaves the city without a rival.
    /// </summary>
    void OnMsgEncouterData(msgAckEngagementData msg)
    {
        if(null != _EncounterRivalWalker)
        {
            Object.Destroy(_EncounterRivalWalker.gameObject);
        }
        if(null == msg)
        {
            return;
        }
        if(null != msg.data)
        {
            CPVPPlayer player = new CPVPPlayer(msg.data);
            RefreshEncouterRival(player);
        }
    }

    /// <summary>
    /// Same as the reply path, but takes the rival from EncounterData instead of from a message.
    /// </summary>
    void OnEncouterRefreshRival()
    {
        if(null != _EncounterRivalWalker)
        {
            Object.Destroy(_EncounterRivalWalker.gameObject);
        }
        RefreshEncouterRival(CsharpSingleton<EncounterData>.Instance.EncounterRivalData);
    }

    /// <summary>
    /// Builds the rival from its arena master hero: the model, an optional wing on the spine bone,
    /// and an amulet effect when the hero has amulets. It then places, scales and layers the model
    /// and attaches a walker on the rival path. A missing spine bone or a failed wing or effect
    /// load returns before placement, leaving the model where it was created and without a walker.
    /// </summary>
    void RefreshEncouterRival(CPVPPlayer player)
    {
        if(null == player)
        {
            return;
        }
        if(null == _EncouterRivalWalkPath)
        {
            return;
        }
        CHero heroData = player.GetMasterArena();
        if(null == heroData)
        {
            return;
        }
        GameObject resObj = CsharpSingleton<PSLoadPrefab>.Instance.InstantiateModel(heroData.Model);
        if(null == resObj)
        {
            return;
        }

        EquipData equipData = CsharpSingleton<DataLoad>.Instance.GetEquipData(player.WingID);
        if(equipData != null)
        {
            Transform parent = resObj.transform.GetBestAllChild("Bip01 Spine1");
            if(null == parent)
            {
                return;
            }
            GameObject wingRes = CsharpSingleton<PSLoadPrefab>.Instance.InstantiateModel(equipData.Model);
            if(null == wingRes)
            {
                return;
            }
            wingRes.name = "wing";
            wingRes.transform.InitParentAndTransform(parent);
            wingRes.SetActiveEx(player.ShowWing);
        }

        // The effect is attached only when the hero has at least one amulet, rotated 90 degrees
        // about Z on the spine bone.
        if(heroData.m_lstAmuletInfo.Count != 0)
        {
            Transform parent = resObj.transform.GetBestAllChild("Bip01 Spine1");
            if(null == parent)
            {
                return ;
            }
            GameObject effectObj = CsharpSingleton<PSLoadPrefab>.Instance.InstantiateEffect("TX_shenqibiaoshi");
            if(null == effectObj)
            {
                return;
            }
            effectObj.name = "AmuletEffect";
            effectObj.transform.InitParentAndTransform(parent);
            effectObj.transform.localEulerAngles = new Vector3(0,0,90);
            effectObj.SetActiveEx(true);
        }

        // Placed at the path start at 1.8 scale, the same scale used for retinue walkers.
        resObj.transform.position = _EncouterRivalWalkPath.position;
        resObj.transform.localScale = (Vector3.one * 1.8f);
        // The Default layer is inside OnClick's raycast mask, which is what makes the rival
        // clickable.
        resObj.gameObject.layer = LayerMask.NameToLayer("Default");

        MainCityEncouterWalker walker = resObj.GetOrAddComponent<MainCityEncouterWalker>();
        _LabelEncouterRivalName.SetTextEx(player.Name);
        walker.SetModel(_UICameraMaincity, _cityCamera,_EncouterRivalSpeakPanel, _LabelEncouterRivalSpeak,_LabelEncouterRivalName, player.Decharation);
        walker.Init(_EncouterRivalWalkPath, true);
        _EncounterRivalWalker = walker;
    }

    /// <summary>
    /// Shows a message box for the oldest queued payment. The box callback removes that entry and
    /// calls this method again, so queued payments are shown one at a time until PayList is empty.
    /// The message argument is not read.
    /// </summary>
    void OnMsgPay(msgNotifyPay msgPay)
    {
        if(ListHelper.IsNullOrEmpty(PlayerData.Instance.PayList))
        {
            return;
        }
        msgNotifyPay pay = PlayerData.Instance.PayList[0];
        Pay data = CsharpSingleton<DataLoad>.Instance.GetPayFromProductID(pay.productid);
        if(data == null)
        {
            return;
        }
        if(data.MonthCard)
        {
            string str = string.Format(CsharpSingleton<DataLoad>.Instance.GetClientTips("MainCity5"), data.Diamond);
            SceneCommon.Instance.OpenMessageBox(str, OnMsgBoxPay); 
        }else
        {
            int diamond;
            // Example: Diamond 60 and Send 6 give 120 on a first payment and 66 otherwise. Month
            // cards show Diamond alone with their own text.
            if (pay.firstPay)
            {
                diamond = data.Diamond * 2;
            }
            else
            {
                diamond = data.Diamond + data.Send;
            }
            // The amount is divided by 100 for display, so 600 is shown as 6.00 in the formatted
            // text.
            string str = string.Format(CsharpSingleton<DataLoad>.Instance.GetClientTips("MainCity6"),
                                       pay.amount / 100.0d, diamond);
            SceneCommon.Instance.OpenMessageBox(str, OnMsgBoxPay);
        }
    }

    void OnMsgBoxPay(bool value, object param)
    {
        // Removes the entry this box was opened for, whichever button was pressed, and then moves
        // on to the next one.
        PlayerData.Instance.PayList.RemoveAt(0);
        OnMsgPay(null);
    }

    /// <summary>
    /// Sets the icon's lock level and shows it only once the player has reached that level.
    /// Out-of-range indices and null icons are ignored, as in ShowFirstTip.
    /// </summary>
    void CanShowTittle(ModuleDoor module, int level)
    {
        int index = (int)module;
        if (index < 0 || index >= m_IconList.Count)
        {
            return;
        }
        if (null == m_IconList[index])
        {
            return;
        }
        m_IconList[index].LockLevel(level);
        m_IconList[index].SetActiveEx(PlayerData.Instance.Level >= level);
    }
    /// <summary>
    /// Applies level gates to the module icons. GongGao and Arena follow ArenaUnlock unless
    /// "shield" is nonzero, in which case both are hidden. Master, Ectype and Mail are not handled
    /// here.
    /// </summary>
    void OnMasterLevelExp(int level, int exp)
    {
        if (ListHelper.IsNullOrEmpty(m_IconList))
        {
            return;
        }
        CanShowTittle(ModuleDoor.Tower, CsharpSingleton<DataLoad>.Instance.enumValue("TowerUnlock"));
        CanShowTittle(ModuleDoor.Bag, CsharpSingleton<DataLoad>.Instance.enumValue("BagUnlock"));
        CanShowTittle(ModuleDoor.WorldBoss, CsharpSingleton<DataLoad>.Instance.enumValue("ClashUnlock"));
        CanShowTittle(ModuleDoor.Gacha, CsharpSingleton<DataLoad>.Instance.enumValue("GachaUnlock"));
        CanShowTittle(ModuleDoor.Task, CsharpSingleton<DataLoad>.Instance.enumValue("TaskUnlock"));
        CanShowTittle(ModuleDoor.Shop, CsharpSingleton<DataLoad>.Instance.enumValue("ShopUnlock"));
        CanShowTittle(ModuleDoor.Profession, CsharpSingleton<DataLoad>.Instance.enumValue("MasterUnlock"));
        CanShowTittle(ModuleDoor.Guild, CsharpSingleton<DataLoad>.Instance.enumValue("GuildUnlock"));
        CanShowTittle(ModuleDoor.ActivityEctype, CsharpSingleton<DataLoad>.Instance.enumValue("ActivityLevel"));
        CanShowTittle(ModuleDoor.Sheep, CsharpSingleton<DataLoad>.Instance.enumValue("SheepUnlock"));
        if (CsharpSingleton<DataLoad>.Instance.enumValue("shield") == 0)
        {
            CanShowTittle(ModuleDoor.GongGao, CsharpSingleton<DataLoad>.Instance.enumValue("ArenaUnlock"));
            CanShowTittle(ModuleDoor.Arena, CsharpSingleton<DataLoad>.Instance.enumValue("ArenaUnlock"));
        }
        else {
            // Indices 5 and 7 are GongGao and Arena in ModuleDoor's current order. Unlike
            // CanShowTittle, these lines have no bounds check, so the list must have at least
            // eight entries.
            m_IconList[5].SetActiveEx(false);
            m_IconList[7].SetActiveEx(false);
        }
    }


    /// <summary>
    /// When a hero levels up, every skill whose learn level was crossed, except TalentID4, raises
    /// an unlock tip. Example: learn level 20 with old 19 and new 21 shows it, while old 20 does
    /// not. The outlines are then recomputed for the new level.
    /// </summary>
    void OnUpdateLevel(int index, int oldLevel, int oldExp, int newLevel, int newExp)
    {
        CHero hero = PlayerData.Instance.GetRoleAttribute(index);
        if(hero == null)
        {
            return;
        }
        foreach (var pair in hero.SkillDict)
        {
            if (pair.Key == hero.TalentID4)
            {
                continue;
            }
            int learnLv = CsharpSingleton<DataLoad>.Instance.GetSkillLearnLv(hero.ProIndex, pair.Key);
            if(oldLevel < learnLv && newLevel >= learnLv)
            {
                SceneCommon.Instance.ShowUnlockTips(new UnlockData((int)hero.Profession, pair.Key));
            }
        }
        CanShowOutLight();
    }

    /// <summary>
    /// Replaces the hero model under m_MasterRoot with the current master hero, adding the wing and
    /// the amulet effect. Returns keep whatever was built before them, so a missing spine bone
    /// leaves the hero without a wing or effect.
    /// </summary>
    void InitMaster()
    {
        if (null != m_Master)
        {
            // Destroy takes effect at the end of the frame, so the old model is still present
            // while the new one is created.
            Object.Destroy(m_Master);
        }
        if (null == m_MasterRoot)
        {
            return;
        }
        CHero hero = PlayerData.Instance.GetMasterEctype();
        if (hero == null)
        {
            return;
        }
        m_Master = CsharpSingleton<PSLoadPrefab>.Instance.InstantiateModel(hero.Model);
        if (null == m_Master)
        {
            return;
        }
        m_Master.transform.InitParentAndTransform(m_MasterRoot.transform);

        EquipData equipData = CsharpSingleton<DataLoad>.Instance.GetEquipData(PlayerData.Instance.WingID);
        if (equipData != null)
        {
            Transform parent = m_Master.transform.GetBestAllChild("Bip01 Spine1");
            if (null == parent)
            {
                return;
            }
            GameObject resObj = CsharpSingleton<PSLoadPrefab>.Instance.InstantiateModel(equipData.Model);
            if (null == resObj)
            {
                return;
            }
            resObj.name = "wing";
            resObj.transform.InitParentAndTransform(parent);
            resObj.SetActiveEx(PlayerData.Instance.ShowWing);
        }

        // The amulet effect is added only when the hero has at least one amulet, and it reuses the
        // effect and rotation used for the rival.
        if(hero.m_lstAmuletInfo.Count != 0)
        {
            Transform parent = m_Master.transform.GetBestAllChild("Bip01 Spine1");
            if(null == parent)
            {
                return ;
            }
            GameObject resObj = CsharpSingleton<PSLoadPrefab>.Instance.InstantiateEffect("TX_shenqibiaoshi");
            if(null == resObj)
            {
                return;
            }
            resObj.name = "AmuletEffect";
            resObj.transform.InitParentAndTransform(parent);
            resObj.transform.localEulerAngles = new Vector3(0,0,90);
            resObj.SetActiveEx(true);
        }
    }

    /// <summary>
    /// Spawns one retinue hero at a spawn area and registers its walker. A null area or hero, or a
    /// failed model load, spawns nothing.
    /// </summary>
    void LoadRetinue(int Index, Transform trans)
    {
        if (null == trans)
        {
            return;
        }
        CHero hero = PlayerData.Instance.GetRoleAttribute(Index);
        if (hero == null)
        {
            return;
        }
        GameObject resObj = CsharpSingleton<PSLoadPrefab>.Instance.InstantiateModel(hero.Model);
        if (null == resObj)
        {
            return;
        }
        resObj.name = hero.Model;
        resObj.transform.position = trans.position;
        resObj.transform.localScale = (Vector3.one * 1.8f);
        // The "player" layer keeps retinue walkers outside OnClick's raycast mask.
        resObj.gameObject.layer = LayerMask.NameToLayer("player");

        MainCityWalkControl walker = resObj.GetOrAddComponent<MainCityWalkControl>();
        walker.Init(trans, true);
        m_listWalkers.Add(walker);
    }


    void OnOpenUI(UIForm ui)
    {
        // Every UI that opens passes through MainCityTitle to decide whether the currency title
        // stays visible.
        MainCityTitle(ui);
    }

    /// <summary>
    /// Reacts to a UI closing. The bag lid animation plays backward, the rank guard is reset, and
    /// the hero is rebuilt after the embattle UI. The title follows whatever UI is now on top. When
    /// no UI remains, the pending guide is resumed and the outlines are recomputed.
    /// </summary>
    void OnCloseUI(UIFlag flag)
    {
        if (flag == UIFlag.UI_Bag && null != m_BagAnim)
        {
            AnimationState state = m_BagAnim["Take 001"];
            if (null != state)
            {
                // Starting at the end with speed −1 plays the bag animation backward, reversing
                // what PlayBagAnim played forward.
                state.normalizedTime = 1f;
                state.speed = -1f;
                m_BagAnim.Play();
            }
        }
        if (flag == UIFlag.UI_Rank)
        {
            isOpen = false;
        }
        else if (flag == UIFlag.UI_Chat)
        {
            CsharpSingleton<UIManager>.Instance.CloseUI(UIFlag.UI_Chat);
        }
        else if (flag == UIFlag.UI_Embattle)
        {
            InitMaster();
        }
        // Runs for every flag, so the title always matches the UI that is now on top.
        MainCityTitle(CsharpSingleton<UIManager>.Instance.GetShowUIFrom());
        if (null == CsharpSingleton<UIManager>.Instance.GetShowUIFrom())
        {
            string GuideNum = PlayerData.Instance.GetExtraData(2);
            int id = IntHelper.Parse(GuideNum);
            if ((id != 0) && !PlayerData.Instance.IsSkipGuide)
            {
                CsharpSingleton<GuideAgent>.Instance.StartGuide(id);
            }
            CanShowOutLight();
        }
    }

    /// <summary>
    /// With no UI open the title is shown. Only the listed windows keep it; any other window hides
    /// it.
    /// </summary>
    void MainCityTitle(UIForm ui)
    {
        if (null == ui)
        {
            m_Title.SetActiveEx(true);
            return;
        }
        switch (ui.UIID)
        {
            case UIFlag.UI_Task:
            case UIFlag.UI_Tower:
            case UIFlag.UI_Mail:
            case UIFlag.UI_Bread:
            case UIFlag.UI_GoldTouch:
            case UIFlag.UI_Pay:
            case UIFlag.UI_Hero:
            case UIFlag.UI_Gacha:
            case UIFlag.UI_Bag:
            case UIFlag.UI_Activity:
                m_Title.SetActiveEx(true);
                break;
            default:
                m_Title.SetActive(false);
                break;
        }
    }

    //月卡奖励
    public void OnMonthCardAwardClick()
    {
        // Allows one claim per calendar day. If the last claim date is today, nothing is sent.
        if (DateTimeHelper.SameDate(DateTimeHelper.Now, PlayerData.Instance.ReceiveMonthCard))
        {
            return;
        }
        NetMsg.Instance.SendMsgReceiveMonthCard();
    }
    
    /// <summary>
    /// Ends both battle guide steps before leaving for the world map scene.
    /// </summary>
    void OnMainLandClick(GameObject obj)
    {
        CsharpSingleton<GuideAgent>.Instance.EndGuide("MainCity", "Battle");
        CsharpSingleton<GuideAgent>.Instance.EndGuide("MainCity", "BattleCamera");
        SceneCommon.Instance.LoadScene("WorldMap");
    }

    /// <summary>
    /// Below SwordUnlock it shows a hint. Otherwise guide 60000, then guide 55000, may take over,
    /// each gated by its own level value. Only when neither starts does the COC window open.
    /// </summary>
    void OnWarSwordClick(GameObject obj)
    {
        CsharpSingleton<GuideAgent>.Instance.EndGuide("MainCity", "WarSwordCamera");
        if (PlayerData.Instance.Level < CsharpSingleton<DataLoad>.Instance.enumValue("SwordUnlock"))
        {
            m_ShowHint.SetActiveEx(false);
            m_ShowHint.SetActiveEx(true);
            m_HintLabel.SetTextEx("[ffd800]Lv[-][ff0000]" + CsharpSingleton<DataLoad>.Instance.enumValue("SwordUnlock").ToString() + "[-]" + CsharpSingleton<DataLoad>.Instance.GetClientTips("MainCity7"));
            return;
        }

        // StartGuide returning true means the guide took over this tap, so the window is not
        // opened.
        if (PlayerData.Instance.Level >= CsharpSingleton<DataLoad>.Instance.enumValue("ClashUnlock")
            && CsharpSingleton<GuideAgent>.Instance.StartGuide(60000, false))
        {
            return;
        }

        if (PlayerData.Instance.Level >= CsharpSingleton<DataLoad>.Instance.enumValue("SiegeUnlock")
            && CsharpSingleton<GuideAgent>.Instance.StartGuide(55000, false))
        {
            return;
        }
        SceneCommon.Instance.OpenUI(UIFlag.UI_SiegeCOC);
    }

    /// <summary>
    /// Ends the gacha guide steps, shows the unlock hint below GachaUnlock, and otherwise opens the
    /// gacha window.
    /// </summary>
    void OnGachaClick(GameObject obj)
    {
        CsharpSingleton<GuideAgent>.Instance.EndGuide("MainCity", "Gacha");
        CsharpSingleton<GuideAgent>.Instance.EndGuide("MainCity", "GachaCamera");
        if (PlayerData.Instance.Level < CsharpSingleton<DataLoad>.Instance.enumValue("GachaUnlock"))
        {
            m_ShowHint.SetActiveEx(false);
            m_ShowHint.SetActiveEx(true);
            m_HintLabel.SetTextEx("[ffd800]Lv[-][ff0000]" + CsharpSingleton<DataLoad>.Instance.enumValue("GachaUnlock").ToString() + "[-]" + CsharpSingleton<DataLoad>.Instance.GetClientTips("MainCity8"));
            return;
        }
        SceneCommon.Instance.OpenUI(UIFlag.UI_Gacha);
    }

    public void OnBtnBag()
    {
        CsharpSingleton<GuideAgent>.Instance.EndGuide("MainCity", "Bag");
        CsharpSingleton<GuideAgent>.Instance.EndGuide("MainCity", "BagCamera");
        if (PlayerData.Instance.Level < CsharpSingleton<DataLoad>.Instance.enumValue("BagUnlock"))
        {
            m_ShowHint.SetActiveEx(false);
            m_ShowHint.SetActiveEx(true);
            // Unlike the other hints, this text has no "[-]" between the level number and the tip
            // text.
            m_HintLabel.SetTextEx("[ffd800]Lv[-][ff0000]" + CsharpSingleton<DataLoad>.Instance.enumValue("BagUnlock").ToString() + CsharpSingleton<DataLoad>.Instance.GetClientTips("MainCity9"));
            return;
        }
        PlayBagAnim();
    }

    /// <summary>
    /// Plays the bag animation forward at triple speed, starts the effect on the next invoke, and
    /// opens the bag at half the clip length. Example: a 1.2 s clip finishes in 0.4 s, and the bag
    /// opens at 0.6 s.
    /// </summary>
    private void PlayBagAnim()
    {
        if (null == m_BagAnim)
        {
            return;
        }
        AnimationState state = m_BagAnim["Take 001"];
        if (null == state)
        {
            return;
        }
        state.normalizedTime = 0f;
        state.speed = 3;
        m_BagAnim.Play();
        Invoke("PlayBagEffect", 0);
        Invoke("OpenBag", state.length / 2);
    }

    private void OpenBag()
    {
        SceneCommon.Instance.OpenUI(UIFlag.UI_Bag);
    }

    /// <summary>
    /// Toggled off and then on so the effect restarts even if it is already active.
    /// </summary>
    private void PlayBagEffect()
    {
        m_BagEffect.SetActiveEx(false);
        m_BagEffect.SetActiveEx(true);
    }

    /// <summary>
    /// Guides are tried in this order: 65000, 47500, 50000, 48000, 66000, 67000. The first one that
    /// is level-eligible and starts takes the tap. Only when none starts does the embattle window
    /// open.
    /// </summary>
    void OnHeroArrayClick(GameObject obj)
    {
        CsharpSingleton<GuideAgent>.Instance.EndGuide("MainCity", "Master");
        CsharpSingleton<GuideAgent>.Instance.EndGuide("MainCity", "MasterCamera");
        
        if (PlayerData.Instance.Level >= CsharpSingleton<DataLoad>.Instance.enumValue("RelicLevel") && CsharpSingleton<GuideAgent>.Instance.StartGuide(65000, false))
        {
            return;
        }

        if (PlayerData.Instance.Level >= CsharpSingleton<DataLoad>.Instance.enumValue("StrengthUnlock")
            && CsharpSingleton<GuideAgent>.Instance.StartGuide(47500, false))
        {
            return;
        }

        if (PlayerData.Instance.Level >= CsharpSingleton<DataLoad>.Instance.enumValue("ResolveLevel")
            && CsharpSingleton<GuideAgent>.Instance.StartGuide(50000, false))
        {
            return;
        }

        if (PlayerData.Instance.Level >= CsharpSingleton<DataLoad>.Instance.enumValue("EnchantUnlock")
            && CsharpSingleton<GuideAgent>.Instance.StartGuide(48000, false))
        {
            return;
        }

        // The two jewel guides compare against the master hero's level, not the player level.
        if((int)PlayerData.Instance.GetMasterEctype().Level >= CsharpSingleton<DataLoad>.Instance.enumValue("JewelLevel")
            && CsharpSingleton<GuideAgent>.Instance.StartGuide(66000,false))
        {
            return ;
        }

        if( (int)PlayerData.Instance.GetMasterEctype().Level >= CsharpSingleton<DataLoad>.Instance.enumValue("JewelWashLevel")
            && CsharpSingleton<GuideAgent>.Instance.StartGuide(67000,false))
        {
            return ;
        }
        SceneCommon.Instance.OpenUI(UIFlag.UI_Embattle, new EmbattleOpenData(true, -1, 0));
    }

    /// <summary>
    /// Does nothing when "shield" is 1, matching GetRankInfo and OnMasterLevelExp. Otherwise it
    /// shows the unlock hint, lets guide 49000 take over, or opens the arena.
    /// </summary>
    void OnArenaClick(GameObject obj)
    {
        if (CsharpSingleton<DataLoad>.Instance.enumValue("shield") == 1)
        {
            return;
        }
        CsharpSingleton<GuideAgent>.Instance.EndGuide("MainCity", "Arena");
        CsharpSingleton<GuideAgent>.Instance.EndGuide("MainCity", "ArenaCamera");
        if (PlayerData.Instance.Level < CsharpSingleton<DataLoad>.Instance.enumValue("ArenaUnlock"))
        {
            m_ShowHint.SetActiveEx(false);
            m_ShowHint.SetActiveEx(true);
            m_HintLabel.SetTextEx("[ffd800]Lv[-][ff0000]" + CsharpSingleton<DataLoad>.Instance.enumValue("ArenaUnlock").ToString() + "[-]" + CsharpSingleton<DataLoad>.Instance.GetClientTips("MainCity10"));
            return;
        }

        if (CsharpSingleton<GuideAgent>.Instance.StartGuide(49000, false))
        {
            return;
        }
        SceneCommon.Instance.OpenUI(UIFlag.UI_Arena);
    }

    /// <summary>
    /// Shows the unlock hint, lets guide 46000 take over, or opens the common shop.
    /// </summary>
    void OnShopClick(GameObject obj)
    {
        CsharpSingleton<GuideAgent>.Instance.EndGuide("MainCity", "Shop");
        CsharpSingleton<GuideAgent>.Instance.EndGuide("MainCity", "ShopCamera");
        if (PlayerData.Instance.Level < CsharpSingleton<DataLoad>.Instance.enumValue("ShopUnlock"))
        {
            m_ShowHint.SetActiveEx(false);
            m_ShowHint.SetActiveEx(true);
            m_HintLabel.SetTextEx("[ffd800]Lv[-][ff0000]" + CsharpSingleton<DataLoad>.Instance.enumValue("ShopUnlock").ToString() + "[-]" + CsharpSingleton<DataLoad>.Instance.GetClientTips("MainCity11"));
            return;
        }

        if (CsharpSingleton<GuideAgent>.Instance.StartGuide(46000, false))
        {
            return;
        }
        SceneCommon.Instance.OpenUI(UIFlag.UI_Shop, enumShopType.enumShopType_Comm);
    }

    /// <summary>
    /// Shows the unlock hint below TaskUnlock; otherwise opens the task window. There is no guide
    /// check.
    /// </summary>
    void OnTaskClick(GameObject obj)
    {
        CsharpSingleton<GuideAgent>.Instance.EndGuide("MainCity", "Task");
        CsharpSingleton<GuideAgent>.Instance.EndGuide("MainCity", "TaskCamera");
        if (PlayerData.Instance.Level < CsharpSingleton<DataLoad>.Instance.enumValue("TaskUnlock"))
        {
            m_ShowHint.SetActiveEx(false);
            m_ShowHint.SetActiveEx(true);
            m_HintLabel.SetTextEx("[ffd800]Lv[-][ff0000]" + CsharpSingleton<DataLoad>.Instance.enumValue("TaskUnlock").ToString() + "[-]" + CsharpSingleton<DataLoad>.Instance.GetClientTips("MainCity12"));
            return;
        }

        SceneCommon.Instance.OpenUI(UIFlag.UI_Task);
    }

    /// <summary>
    /// Beyond the level gate, the profession window also requires stars on a camp-specific ectype.
    /// Without them it shows a hint naming that ectype. Guides 52000 and then 54000 may take over
    /// before the window opens.
    /// </summary>
    void OnProfessionClick(GameObject obj)
    {
        CsharpSingleton<GuideAgent>.Instance.EndGuide("MainCity", "Equip");
        CsharpSingleton<GuideAgent>.Instance.EndGuide("MainCity", "EquipCamera");
        if (PlayerData.Instance.Level < CsharpSingleton<DataLoad>.Instance.enumValue("MasterUnlock"))
        {
            m_ShowHint.SetActiveEx(false);
            m_ShowHint.SetActiveEx(true);
            m_HintLabel.SetTextEx("[ffd800]Lv[-][ff0000]" + CsharpSingleton<DataLoad>.Instance.enumValue("MasterUnlock").ToString() + "[-]" + CsharpSingleton<DataLoad>.Instance.GetClientTips("MainCity13"));
            return;
        }

        // The BL camp reads MasterUnlockEctype1 and every other camp reads MasterUnlockEctype2.
        int ectype = 0;
        if(PlayerData.Instance.Camp == enumCampType.ENUM_CAMPTYPE_BL)
        {
            ectype = CsharpSingleton<DataLoad>.Instance.enumValue("MasterUnlockEctype1");
        }else
        {
            ectype = CsharpSingleton<DataLoad>.Instance.enumValue("MasterUnlockEctype2");
        }

        // Any star count above zero counts as cleared.
        bool complate = PlayerData.Instance.GetLevelStars(ectype) > 0;
        if(!complate)
        {
            Ectype data = CsharpSingleton<DataLoad>.Instance.GetEctype(ectype);
            if(data == null)
            {
                // An unknown ectype id returns without any hint.
                return;
            }
            m_ShowHint.SetActiveEx(false);
            m_ShowHint.SetActiveEx(true);
            m_HintLabel.SetTextEx(string.Format(CsharpSingleton<DataLoad>.Instance.GetClientTips("MainCity14"),data.mapDispName));
            return;
        }

        if (PlayerData.Instance.Level >= CsharpSingleton<DataLoad>.Instance.enumValue("TalentLevel") 
            && CsharpSingleton<GuideAgent>.Instance.StartGuide(52000, false))
        {
            return;
        }

        if (PlayerData.Instance.Level >= CsharpSingleton<DataLoad>.Instance.enumValue("SwitchjobLevel")
            && CsharpSingleton<GuideAgent>.Instance.StartGuide(54000, false))
        {
            return;
        }
        SceneCommon.Instance.OpenUI(UIFlag.UI_Profession, 1);
    }

    void OnMailClick(GameObject obj)
    {
        // Mail has no level gate and no guide check. It only ends its guide step and opens the
        // window.
        CsharpSingleton<GuideAgent>.Instance.EndGuide("MainCity", "Mail");
        SceneCommon.Instance.OpenUI(UIFlag.UI_Mail);
    }

    /// <summary>
    /// Shows the unlock hint, lets guide 53000 take over, or opens the tower window.
    /// </summary>
    void OnTowerClick(GameObject obj)
    {
        CsharpSingleton<GuideAgent>.Instance.EndGuide("MainCity", "Tower");
        CsharpSingleton<GuideAgent>.Instance.EndGuide("MainCity", "TowerCamera");
        if (PlayerData.Instance.Level < CsharpSingleton<DataLoad>.Instance.enumValue("TowerUnlock"))
        {
            m_ShowHint.SetActiveEx(false);
            m_ShowHint.SetActiveEx(true);
            m_HintLabel.SetTextEx("[ffd800]Lv[-][ff0000]" + CsharpSingleton<DataLoad>.Instance.enumValue("TowerUnlock").ToString() + "[-]" + CsharpSingleton<DataLoad>.Instance.GetClientTips("MainCity15"));
            return;
        }

        if (CsharpSingleton<GuideAgent>.Instance.StartGuide(53000, false))
        {
            return;
        }
        SceneCommon.Instance.OpenUI(UIFlag.UI_Tower, true);
    }

    public void OnGoldBuy()
    {
        // Ends the money-buy guide step before opening the gold window.
        CsharpSingleton<GuideAgent>.Instance.EndGuide("MainCity", "MoneyBuy");
        SceneCommon.Instance.OpenUI(UIFlag.UI_GoldTouch);
    }

    public void OnBreadBuy()
    {
        // Ends the action-buy guide step before opening the bread window.
        CsharpSingleton<GuideAgent>.Instance.EndGuide("MainCity", "ActionBuy");
        SceneCommon.Instance.OpenUI(UIFlag.UI_Bread);
    }

    public void OnBtnDiamond()
    {
        SceneCommon.Instance.OpenUI(UIFlag.UI_Pay);
    }

    public void OnBtnSign()
    {
        CsharpSingleton<GuideAgent>.Instance.EndGuide("MainCity", "Sign");
        SceneCommon.Instance.OpenUI(UIFlag.UI_Sign);
    }

    public void OnBtnFirstPay()
    {
        CsharpSingleton<ActivityData>.Instance.GetFirstPayInfo();
        SceneCommon.Instance.OpenUI(UIFlag.UI_FirstPayAward);
    }

    public void OnBtnFriend()
    {
        CsharpSingleton<GuideAgent>.Instance.EndGuide("MainCity", "Friend");
        SceneCommon.Instance.OpenUI(UIFlag.UI_Friend);
        // Opening the friend window resets the global friend bar value to zero.
        CsharpSingleton<GlobalSet>.Instance.FriendBarValue = 0;
    }

    public void OnBtnHandleBook()
    {
        SceneCommon.Instance.OpenUI(UIFlag.UI_Book);
    }

    public void OnBtnEquip()
    {
        // Opens embattle with a different second argument from the hero click, which passes −1.
        SceneCommon.Instance.OpenUI(UIFlag.UI_Embattle, new EmbattleOpenData(true, 1, 0));
    }

    public void OnBtnCustomerService()
    {
        PlatformFactory.User.CallCustomerService();
    }

    //山谷
    public void OnValley()
    {
        // Below ValleyUnlock it shows a hint. If guide 58000 starts, the pet init request is sent
        // instead of loading the farm. Otherwise the farm scene loads only when all three farm
        // blocks requested in Start have arrived; if not, the tap does nothing.
        CsharpSingleton<GuideAgent>.Instance.EndGuide("MainCity", "PetCamera");
        if (PlayerData.Instance.Level < CsharpSingleton<DataLoad>.Instance.enumValue("ValleyUnlock"))
        {
            m_ShowHint.SetActiveEx(false);
            m_ShowHint.SetActiveEx(true);
            m_HintLabel.SetTextEx("[ffd800]Lv[-][ff0000]" + CsharpSingleton<DataLoad>.Instance.enumValue("ValleyUnlock").ToString() + "[-]" + CsharpSingleton<DataLoad>.Instance.GetClientTips("MainCity16"));
            return;
        }

        if(CsharpSingleton<GuideAgent>.Instance.StartGuide(58000,false))
        {
            NetMsg.Instance.SendInitPet();
            return;
        }
        if(CsharpSingleton<FarmData>.Instance.m_ComposeInfo != null &&
          CsharpSingleton<FarmData>.Instance.m_MineInfo != null &&
          CsharpSingleton<FarmData>.Instance.m_ProduceInfo != null)
        {

            SceneCommon.Instance.LoadScene("UI_Farm");
                
        }
    }

    //神秘商店
    public void OnSecretShop()
    {
        // The same shop window as OnShopClick, opened on the secret shop type.
        SceneCommon.Instance.OpenUI(UIFlag.UI_Shop, enumShopType.enumShopType_Secret);

    }
    //赛小羊
    public void OnBtnPetRace()
    {
        // Below SheepUnlock it shows a tip with the unlock level. Otherwise it requests race info,
        // stamps both handbook send times with now, and opens the pet and handbook windows.
        if (PlayerData.Instance.Level < CsharpSingleton<DataLoad>.Instance.enumValue("SheepUnlock"))
        {
            SceneCommon.Instance.ShowTips(string.Format(CsharpSingleton<DataLoad>.Instance.GetClientTips("MainCity17"),
                                                        CsharpSingleton<DataLoad>.Instance.enumValue("SheepUnlock")));
            return;
        }
        NetMsg.Instance.SendmsgReqRaceInfo(false);
        CsharpSingleton<HandbookingerData>.Instance.m_TodayMsgSendTime = DateTimeHelper.Now;
        CsharpSingleton<HandbookingerData>.Instance.m_YesterdayMsgSendTime = DateTimeHelper.Now;
        SceneCommon.Instance.OpenUI(UIFlag.UI_Pet);
        SceneCommon.Instance.OpenUI(UIFlag.UI_Handbookinger);
    }

    /// <summary>
    /// Opens the activity window with an ArrayList that the window reads by position: the first
    /// activity list (empty when none), then 2, then 0.
    /// </summary>
    public void OnBtnActivity()
    {
        CsharpSingleton<GuideAgent>.Instance.EndGuide("MainCity", "Activity");

        List<clientmsg.Event> lst = new List<clientmsg.Event>();
        if (CsharpSingleton<ActivityData>.Instance.GetActivityLst1() != null)
        {
            lst.AddRange(CsharpSingleton<ActivityData>.Instance.GetActivityLst1());
        }

        ArrayList an = new ArrayList();
        an.Add(lst);
        an.Add(2);
        an.Add(0);
        SceneCommon.Instance.OpenUI(UIFlag.UI_Activity,an);

    }

    /// <summary>
    /// Does nothing when there is no rebate. Otherwise it asks for confirmation, and
    /// OnPayRebateConfirm sends the request only on yes.
    /// </summary>
    public void OnBtnVip()
    {
        if (PlayerData.Instance.PayRebate == null)
        {
            return;
        }
        SceneCommon.Instance.OpenMessageBoxYesNo(
            StringHelper.FormatEx(CsharpSingleton<DataLoad>.Instance.GetClientTips("MainCity18"),
                                  PlayerData.Instance.PayRebate.PayRebates),
            OnPayRebateConfirm);
    }

    public void OnBtnCOCSettlement()
    {
        // Opens the COC window only after the player confirms the message box.
        SceneCommon.Instance.OpenMessageBoxYesNo(CsharpSingleton<DataLoad>.Instance.GetClientTips("MainCity25"), OnHeadForCoC);
    }
    void OnHeadForCoC(bool value, object param)
    {
        if(value != false)
        {
            SceneCommon.Instance.OpenUI(UIFlag.UI_COC);
        }
    }

    void OnPayRebateConfirm(bool value, object param)
    {
        if (value)
        {
            NetMsg.Instance.SendMsgReqPayRebate();
        }
    }

    /// <summary>
    /// Requires guild membership and a guild level of at least the raid rule's RaidLevel. It then
    /// opens the guild ectype window for the boss's ectype and stores its chapter and ectype id in
    /// GuildData.
    /// </summary>
    public void OnBtnGuildBoss()
    {
        if(CsharpSingleton<GuildData>.Instance.GuildID == 0 ||
           CsharpSingleton<GuildData>.Instance.GuildLevel < CsharpSingleton<DataLoad>.Instance.GetRaidRuleNum("RaidLevel"))
        {
            SceneCommon.Instance.ShowTips(CsharpSingleton<DataLoad>.Instance.enumText("RaidBossTip")+CsharpSingleton<DataLoad>.Instance.GetRaidRuleNum("RaidLevel"));
            return;
        }
        Ectype data =  CsharpSingleton<DataLoad>.Instance.GetEctype((int)CsharpSingleton<GuildData>.Instance.Boss.ectype_id);
		if(data == null)
		{
            SceneCommon.Instance.ShowTips(CsharpSingleton<DataLoad>.Instance.GetClientTips("MainCity19"));
            return;
		}
        // The chapter and ectype ids are written right after OpenUI. Anything that reads them
        // during OpenUI sees the previous values.
        SceneCommon.Instance.OpenUI(UIFlag.UI_GuildEctype,data.ectypeId);
        CsharpSingleton<GuildData>.Instance.ChapterID = data.ChapterID;
        CsharpSingleton<GuildData>.Instance.BossEctypeID = data.ectypeId;
    }

    /// <summary>
    /// Opens the second activity list when it is non-empty and at least one of its events is
    /// running. Otherwise the same tip is shown. The window's positional arguments are the list, 1
    /// and 0.
    /// </summary>
    public void BtnActivityOpen()
    {
        List<clientmsg.Event> lst = new List<clientmsg.Event>();
        if (CsharpSingleton<ActivityData>.Instance.GetActivityLst2() == null)
        {
            SceneCommon.Instance.ShowTips(CsharpSingleton<DataLoad>.Instance.GetClientTips("MainCity20"));
            return;
        }

        lst.AddRange(CsharpSingleton<ActivityData>.Instance.GetActivityLst2());
        if (lst.Count == 0)
        {
            SceneCommon.Instance.ShowTips(CsharpSingleton<DataLoad>.Instance.GetClientTips("MainCity20"));
            return;
        }

        ArrayList an = new ArrayList();
        an.Add(lst);
        an.Add(1);
        an.Add(0);

        if (CanOpenActivity(lst))
        {
            SceneCommon.Instance.OpenUI(UIFlag.UI_Activity, an);
        }
        else
        {
            SceneCommon.Instance.ShowTips(CsharpSingleton<DataLoad>.Instance.GetClientTips("MainCity20"));
        }
    }

    /// <summary>
    /// Returns true as soon as any event in the list is running. An empty list returns false.
    /// </summary>
    private bool CanOpenActivity(List<clientmsg.Event> lst)
    {
        int activityId = -1;
        for (int i = 0; i < lst.Count; i+=1)
        {
            if (CsharpSingleton<ActivityData>.Instance.ActivityIsInTime((int)lst[i].ID))
            {
                activityId = (int)lst[i].ID;
                break;
            }
        }
        if (activityId == -1)
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// Shows the unlock hint, lets guide 51000 take over, or opens the guild window.
    /// </summary>
    void OnGuildClick()
    {
        CsharpSingleton<GuideAgent>.Instance.EndGuide("MainCity", "Guild");
        CsharpSingleton<GuideAgent>.Instance.EndGuide("MainCity", "GuildCamera");
        if (PlayerData.Instance.Level < CsharpSingleton<DataLoad>.Instance.enumValue("GuildUnlock"))
        {
            m_ShowHint.SetActiveEx(false);
            m_ShowHint.SetActiveEx(true);
            m_HintLabel.SetTextEx("[ffd800]Lv[-][ff0000]" + CsharpSingleton<DataLoad>.Instance.enumValue("GuildUnlock").ToString() + "[-]" + CsharpSingleton<DataLoad>.Instance.GetClientTips("MainCity21"));
            return;
        }

        if (CsharpSingleton<GuideAgent>.Instance.StartGuide(51000, false))
        {
            return;
        }
        SceneCommon.Instance.OpenUI(UIFlag.UI_Guild);
    }

    //点击石头
    void OnStoneTouch()
    {
        // Shows the unlock hint below ActivityLevel. Guides 45000 and then 68000 may take over;
        // otherwise the challenge activity window opens.
        CsharpSingleton<GuideAgent>.Instance.EndGuide("MainCity", "ActivityEctypeCamera");
        if (PlayerData.Instance.Level < CsharpSingleton<DataLoad>.Instance.enumValue("ActivityLevel"))
        {
            m_ShowHint.SetActiveEx(false);
            m_ShowHint.SetActiveEx(true);
            m_HintLabel.SetTextEx("[ffd800]Lv[-][ff0000]" + CsharpSingleton<DataLoad>.Instance.enumValue("ActivityLevel").ToString() + "[-]" + CsharpSingleton<DataLoad>.Instance.GetClientTips("MainCity24"));
            return;
        }
        
        // The ActivityLevel check repeats the gate above, so it always holds when reached.
        if (PlayerData.Instance.Level >= CsharpSingleton<DataLoad>.Instance.enumValue("ActivityLevel")
            && CsharpSingleton<GuideAgent>.Instance.StartGuide(45000, false))
        {
            return;
        }

        if (PlayerData.Instance.Level >= CsharpSingleton<DataLoad>.Instance.enumValue("BraveLevel")
            && CsharpSingleton<GuideAgent>.Instance.StartGuide(68000, false))
        {
            return;
        }

        SceneCommon.Instance.OpenUI(UIFlag.UI_ChallengeActivityEctype);
    } 

    /// <summary>
    /// Plays the title tween forward for true and backward for false. A title without an
    /// NGUITweenPlay is left as it is.
    /// </summary>
    void OnSetTitle(bool value)
    {
        NGUITweenPlay tweenplay = m_Title.GetComponent<NGUITweenPlay>();
        if(null != tweenplay)
        {
            if (value)
            {
                tweenplay.PalyTween();
            }
            else
            {
                tweenplay.PlayReverse();
            }
        }
    }

    /// <summary>
    /// LastAction and LastActionLevel cache what the action label last showed. Both start at 0, so
    /// the first poll with nonzero values rebuilds the label.
    /// </summary>
    int LastAction = 0;
    int LastActionLevel = 0;
    void UpdateAction()
    {
        // Skips the rebuild unless the action or the level changed, because the label depends on
        // both.
        if (LastAction == PlayerData.Instance.Action && LastActionLevel == PlayerData.Instance.Level)
        {
            return;
        }
        LastAction = PlayerData.Instance.Action;
        LastActionLevel = PlayerData.Instance.Level;

        LevelupExp data = CsharpSingleton<DataLoad>.Instance.GetLevelupExp(PlayerData.Instance.Level);
        if (data == null)
        {
            return;
        }

        System.Text.StringBuilder sb = new System.Text.StringBuilder();
        // Example: action 120 with ActionMax 100 gives a colored "120" followed by "/100". Action
        // 80 gives a plain "80/100".
        if (LastAction >= data.ActionMax)
        {
            sb.Append("[87cefa]").Append(LastAction).Append("[-]");
        }
        else
        {
            sb.Append(LastAction);
        }

        sb.Append("/").Append(data.ActionMax);

        m_LabelAP.SetTextEx(sb.ToString());
    }

    /// <summary>
    /// Lights the task badge if any main or daily task can be received and is not completed. Every
    /// task is checked, with no early exit.
    /// </summary>
    void SwitchTaskTip()
    {
        bool hasTask = false;
        foreach (var pair in PlayerData.Instance.m_MainTask)
        {
            if (UI_Task.EnableReceive(pair.Value.TaskData) && !pair.Value.Completed)
            {
                hasTask = true;
            }
        }
        foreach (var pair in PlayerData.Instance.m_DailyTask)
        {
            if (UI_Task.EnableReceive(pair.Value.TaskData) && !pair.Value.Completed)
            {
                hasTask = true;
            }
        }
        m_TaskTip.SetActiveEx(hasTask);
    }

    /// <summary>
    /// Lights the sign badge on any of these: a new day since the last sign-in; a same-day VIP rise
    /// that now meets the double-reward VIP level of the current sign day's award; or any of the
    /// five box awards whose sign count is reached but not yet claimed.
    /// </summary>
    void SwitchSignTip()
    {
        bool hasSign = false;
        DateTime now = DateTimeHelper.Now;

        // Compares only the day of month. The inner check resets SignNum when month or year differ
        // from today.
        if (PlayerData.Instance.SignTime.Day == now.Day && PlayerData.Instance.SignVipLevel < PlayerData.Instance.Vip)
        {
            if (now.Month != PlayerData.Instance.SignTime.Month || now.Year != PlayerData.Instance.SignTime.Year)
            {
                if (!DateTimeHelper.SameDate(PlayerData.Instance.SignTime, DateTimeHelper.Now))
                {
                    PlayerData.Instance.SignNum = 0;
                }
            }

            EventAward da = DoubleSign((int)PlayerData.Instance.SignNum);
            // 999 in doubleNeedVip is excluded before the comparison. The badge needs the VIP
            // level at sign-in below the requirement and the current VIP level at or above it.
            if (da != null && da.awardItem != null && da.awardItem.doubleNeedVip != 999 &&
                PlayerData.Instance.SignVipLevel < da.awardItem.doubleNeedVip && PlayerData.Instance.Vip >= da.awardItem.doubleNeedVip)
            {
                hasSign = true;
            }
        }
		// Not having signed today lights the badge on its own.
		if (!DateTimeHelper.SameDate(PlayerData.Instance.SignTime, DateTimeHelper.Now))
		{
			hasSign = true;
		}

        // Box awards 0 to 4 are each checked against their own required sign count.
        if (PlayerData.Instance.SignNum >= CsharpSingleton<ActivityData>.Instance.GetBoxAwardCheck(0) && !CsharpSingleton<ActivityData>.Instance.GetBoxAward(0))
        {
            hasSign = true;
        }
        if (PlayerData.Instance.SignNum >= CsharpSingleton<ActivityData>.Instance.GetBoxAwardCheck(1) && !CsharpSingleton<ActivityData>.Instance.GetBoxAward(1))
        {
            hasSign = true;
        }
        if (PlayerData.Instance.SignNum >= CsharpSingleton<ActivityData>.Instance.GetBoxAwardCheck(2) && !CsharpSingleton<ActivityData>.Instance.GetBoxAward(2))
        {
            hasSign = true;
        }
        if (PlayerData.Instance.SignNum >= CsharpSingleton<ActivityData>.Instance.GetBoxAwardCheck(3) && !CsharpSingleton<ActivityData>.Instance.GetBoxAward(3))
        {
            hasSign = true;
        }
        if (PlayerData.Instance.SignNum >= CsharpSingleton<ActivityData>.Instance.GetBoxAwardCheck(4) && !CsharpSingleton<ActivityData>.Instance.GetBoxAward(4))
        {
            hasSign = true;
        }
        m_SignTip.SetActiveEx(hasSign);
    }

    /// <summary>
    /// Sign days count from 1: day 3 returns the third award. Day 0, a day beyond the list, or an
    /// empty list returns null.
    /// </summary>
    EventAward DoubleSign(int day)
    {
        List<EventAward> a = CsharpSingleton<ActivityData>.Instance.GetSignItemInfo();
        if (ListHelper.IsNullOrEmpty(a))
        {
            return null;
        }
        if (day > a.Count)
        {
            return null;
        }
        if (day > 0)
        {
            return a[day - 1];
        }
        return null;
    }

    /// <summary>
    /// Starts the camera tour and returns its duration, which Start uses to delay guide 11000.
    /// Without a camera it returns 0.
    /// </summary>
    float LookAround()
    {
        if (null == m_MainCityCamera)
        {
            return 0;
        }
        m_MainCityCamera.LookAround();
        return m_MainCityCamera.duration;
    }

    /// <summary>
    /// Points the city camera at the object for the given duration and offset. Without a camera it
    /// does nothing.
    /// </summary>
    void GazeAt(GameObject obj, float duration, Vector3 offset)
    {
        if (null == m_MainCityCamera)
        {
            return;
        }
        m_MainCityCamera.GazeAt(obj.transform, duration, offset);
    }

    /// <summary>
    /// Releases the camera gaze. OnClick calls this with 0.5 s before dispatching every hit.
    /// </summary>
    public void UnGazeAt(float duration)
    {
        if (null == m_MainCityCamera)
        {
            return;
        }
        m_MainCityCamera.UnGazeAt(duration);
    }

    #endregion

    /// <summary>
    /// Finds the object by scene name and gazes at it for 0.5 s with no offset. An unknown name
    /// does nothing.
    /// </summary>
    public void CameraGaze(string objname)
    {
        GameObject obj = GameObject.Find(objname);
        if (null == obj)
        {
            return;
        } 
        GazeAt(obj, 0.5f, Vector3.zero);
    }

    public void OnGMCmd()
    { 
    }

    /// <summary>
    /// Expands or collapses the bottom-right panel. Expanding hides the chat line. The badge is
    /// shown only when expanded and an achievement or friend request is pending.
    /// </summary>
    public void OnBtnRightBottomSwitch(bool value)
    {
        if (value)
        {
            m_RightBottomTweener.PlayForward();
            m_LabelChat.SetActiveEx(false);
        }
        else
        {
            m_RightBottomTweener.PlayReverse();
        }
        bool achievement = CsharpSingleton<AchievementData>.Instance.SetAchievementTip();
        bool friend = CsharpSingleton<FriendData>.Instance.m_ApplyList.Count > 0;
        m_BottomRightTip.SetActiveEx(value && (achievement ? true : friend));
    }

    public void OnPayRebate(int amount)
    {
        // Formats the client tip with the rebate amount received from PlayerData's delegate.
        SceneCommon.Instance.ShowTips(
            StringHelper.FormatEx(CsharpSingleton<DataLoad>.Instance.GetClientTips("MainCity23"),amount));
    }


    public void BtnAchievement()
    {
        SceneCommon.Instance.OpenUI(UIFlag.UI_Achievement);
    }

    /// <summary>
    /// Shows the latest chat line and records the time so that Update hides it 10 s later. The text
    /// is cut to 32 characters and then "....." is added.
    /// </summary>
    void OnMsgChat(ChatMsg msg)
    {
        time = Time.realtimeSinceStartup;
        m_LabelChat.SetActiveEx(true);

        string str = "[4eff00]" + msg.Sender + "[-]:" + msg.Content;
        char[] charArray = str.ToCharArray();
        string str1 = string.Empty;
        // The limit counts the color tag and the sender prefix too. A 40-character line keeps its
        // first 32 characters plus "....."; a 20-character line is shown whole.
        if (charArray.Length > 32)
        {
            for (int i = 0;i < 32;i++)
            {
                str1 += charArray[i];
            }
            str1 += ".....";
        }else
        {
            for (int i = 0;i < charArray.Length;i++)
            {
                str1 += charArray[i];
            }
        }
        m_LabelChat.SetTextEx(str1);
    }

    /// <summary>
    /// Requests new activity info and sets the flag, so only a reply asked for from here opens the
    /// activity window.
    /// </summary>
    public void BtnNewActivity()
    {
        NetMsg.Instance.SendmsgReqNewActivityInfo();
        CanShowNewActivity = true;
    }

    void RefreshBossTeamTip()
    {
        // The boss team tip shows whenever BossTeamNum is nonzero.
        _BossTeamTipObj.SetActiveEx(!(CsharpSingleton<ActivityData>.Instance.BossTeamNum == 0));
    }

    /// <summary>
    /// Set by BtnNewActivity and cleared after every reply. Replies that arrive unrequested leave
    /// the stored data untouched.
    /// </summary>
    bool CanShowNewActivity = false;
    void AckNewActivity(msgAckNewActivityInfo msg)
    {
        if(CanShowNewActivity)
        {
            //转换数据
            CsharpSingleton<ActivityData>.Instance.m_dicNewActivity = new Dictionary<int, SingleNewActivity>();
            // Replaces ActivityData's dictionary with one keyed by activity type. If two entries
            // share a type, the later one wins.
            foreach (var a in msg.newActivityInfo.lstsingle)
            {
                CsharpSingleton<ActivityData>.Instance.m_dicNewActivity[((int)a.type)] = a;
            }

            if(CsharpSingleton<ActivityData>.Instance.m_dicNewActivity.Count == 0)
            {
                SceneCommon.Instance.ShowTips(CsharpSingleton<DataLoad>.Instance.GetClientTips("MainCity20"));
                return;
            }

            // The window reads these by position: a list holding 100, then 3, then 0.
            ArrayList an = new ArrayList();
            List<int> index = new List<int>();
            index.Add(100);
            an.Add(index);
            an.Add(3);
            an.Add(0);
            SceneCommon.Instance.OpenUI(UIFlag.UI_Activity, an);
        }
        CanShowNewActivity = false;
    }

    /// <summary>
    /// Parses a raid time string into hours, minutes and seconds through JsonHelper.ToIntArray. For
    /// example, an array of 12, 30 and 0 gives 12:30:00. The two checks only log, and execution
    /// continues past them.
    /// </summary>
    public TimeSpan GetActivityTime(string str)
    {
        if(StringHelper.IsNullOrBlank(str))
        {
            Debug.LogError("The time info is null!");
        }
        var arr = JsonHelper.ToIntArray(str);
        if(arr.Length < 3)
        {
            Debug.LogError("CSV was wrong");
        }

        // Only the first three entries are used. Any extra entries are ignored.
        TimeSpan ts = new TimeSpan(arr[0], arr[1], arr[2]);
        return ts;
    }
}
