/*
 * Runs the battle-scene HUD. Awake reads the battle's ectype type from PSBattleCommon, turns on
 * the one settlement panel for that type, and picks either the arena (PvP) or the ectype
 * controller and common data. Start builds the team icons and subscribes to that controller's
 * events, the timer, the chosen settlement panel and MessageDispatcher results; OnDestroy removes
 * the same handlers. During the fight, battle roles call the public methods to spawn damage
 * numbers, HP bars, buff icons, names and flutter text. Each one is moved from world space onto a
 * UI camera and kept in a list whose index is returned as its id. When the fight ends, result
 * messages fill the settlement panels and the exit handler picks the next scene by ectype type.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// Scene singleton for the battle HUD. OnDestroy sets the inherited _instance back to null.
/// </summary>
public class UI_BattleControl : SceneSingleton<UI_BattleControl>
{
    #region SerializeField
    /// <summary>
    /// Prefab template for normal damage numbers. Clones are placed under its parent, so the
    /// template's own parent sets where every number lives in the UI.
    /// </summary>
    [SerializeField] UI_DamageNum _DamageNum;
    /// <summary>
    /// Template used in place of _DamageNum when a hit is a crit. OnCreateDamageNums returns early
    /// if either template is missing.
    /// </summary>
    [SerializeField] UI_DamageNum _DamageCtitNum;
    /// <summary>
    /// UI camera that turns screen points into HUD world positions for damage numbers, HP bars and
    /// flutter words.
    /// </summary>
    [SerializeField] UICamera _DamageCamare;
    /// <summary>
    /// UI camera used instead of _DamageCamare for skill tips and role speech. Those keep the
    /// target's z rather than flattening it to 0.
    /// </summary>
    [SerializeField] UICamera _SkillCamera;
    /// <summary>
    /// HP bar template. Its position is also the spawn point for buff icons and player names before
    /// they are reparented.
    /// </summary>
    [SerializeField] UI_DamageBar _DamageBar;
    [SerializeField] UI_BattlerSkill _battlerSkill;
    /// <summary>
    /// Template cloned once for each helper role, at 0.7 scale, in a vertical column.
    /// </summary>
    [SerializeField] UI_BattlerIcon _HelperIcon;
    /// <summary>
    /// Template cloned for each retinue, and for the leader in Arena, Wrestle and Raid, laid out
    /// leftwards in a row.
    /// </summary>
    [SerializeField] UI_BattlerIcon _RetinueIcon;
    /// <summary>
    /// Used directly rather than cloned: outside Arena, Wrestle and Raid the leader is bound to
    /// this icon, which then goes first in _listRoleIcons.
    /// </summary>
    [SerializeField] UI_BattlerIcon _MasterIcon;
    [SerializeField] UI_BattleBoss _battleBoss;
    [SerializeField] UI_BatterArena _battleArena;
    [SerializeField] UI_BattleChallenge _battleChallenge;
    [SerializeField] UI_BatterBlaclScreen _batteBlackScreen;
    /// <summary>
    /// The settlement panels that follow are chosen by ectype type. Awake activates one, Start
    /// wires its exit delegate, and the result handlers fill it.
    /// </summary>
    [SerializeField] UI_BatteSettlementArena _BatterSettlementArena;
    [SerializeField] UI_BatteSettlementEctype _BatteSettlementEctype;
    [SerializeField] UI_BatteSettlemenWorldboss _BatteSettlemenWorldboss;
    [SerializeField] UI_BatteSettlemenGuildEctype _BatteSettlemenGuildEctype;
    [SerializeField] UI_BattleSettlementWrestle _BattleSettlementWrestle;
    [SerializeField] UI_BatteSettlementEncounter _BatteSettlementEncounter;
    [SerializeField] UI_BatteSettlementChallenge _BattleSettlementChallenge;
    [SerializeField] UI_NPCTalk m_NPCTalk;
    [SerializeField] UI_batterBuffIcon _batterBuff;
    [SerializeField] UI_BatterPlayerName _PlayerName;
    [SerializeField] UI_BatterTimer _BatterTimer;
    [SerializeField] UI_BatterSpeak _BatterShout;
    [SerializeField] UI_BatterFlutterWords _flutter;
    #endregion
    /// <summary>
    /// Horizontal step between retinue icons. Cell n sits at x = -n * 150.
    /// </summary>
    const float RetinueCellWith = 150f;
    /// <summary>
    /// Vertical step between helper icons in the centred helper column.
    /// </summary>
    const float HelperCellHeight = 80f;
    /// <summary>
    /// Live damage numbers, kept so that entering and leaving ultra can hide or show them.
    /// Destroyed entries are pruned each time a new number is added.
    /// </summary>
    List<UI_DamageNum> _listDamageNum = new List<UI_DamageNum>();
    /// <summary>
    /// Live flutter words, handled like _listDamageNum: pruned on each add and toggled during
    /// ultra.
    /// </summary>
    List<UI_BatterFlutterWords> _listBuffWord = new List<UI_BatterFlutterWords>();
    PSEctypeControl _ectypeControl;
    PSArenaControl _arenaControl;
    PSEctypeCommon _ectypeCommon;
    PSArenaCommon _arenaConmon;
    /// <summary>
    /// HUD icons in the order InitRoleIcons builds: master icon if used, then retinue/leader
    /// clones, then helpers. Disconnect, EnableAoyi and the job methods index this list directly,
    /// so callers must use that order.
    /// </summary>
    List<UI_BattlerIcon> _listRoleIcons;
    /// <summary>
    /// HP bars. The id returned by OnCreateDamageBar is the index here. Entries are never removed,
    /// so a destroyed bar keeps its slot and later ids stay valid.
    /// </summary>
    List<UI_DamageBar> _listHpBars;
    /// <summary>
    /// Buff icons indexed by the id CreateBuffIcon returns. Slots are never removed, so earlier ids
    /// keep pointing to the same icon.
    /// </summary>
    List<UI_batterBuffIcon> _listBuffIcons;
    List<UI_BatterPlayerName> _listPlayerNames;
    /// <summary>
    /// Scratch value for world-to-UI conversion, overwritten by each spawning method.
    /// </summary>
    Vector3 _screenPos;
    /// <summary>
    /// True for Arena and Wrestle. It decides whether arena or ectype data feeds the HUD; the
    /// fields for the other side stay null.
    /// </summary>
    bool _isPvp;
    EctypeType _ectypetype;
    /// <summary>
    /// Set when the server's raid result list arrives. RaidFightEnd runs only once this and
    /// _isClientRaidFightEnd are both true.
    /// </summary>
    bool _isMsgRaidFightEnd;
    /// <summary>
    /// Set when the client reports its raid fight end. Paired with _isMsgRaidFightEnd, so the two
    /// events may arrive in either order.
    /// </summary>
    bool _isClientRaidFightEnd;
    JobLocationType _jobLocationType;
    /// <summary>
    /// Per-player raid results from the server. GetLeftStatistics reads them for Raid, and
    /// RaidFightEnd sums them.
    /// </summary>
    List<clientmsg.SingleGuildBossFightResult> _listPlayerResult = new List<clientmsg.SingleGuildBossFightResult>();

    #region Unity Calback
    /// <summary>
    /// Runs before Start. It fixes the mode, the active settlement panel and the data sources that
    /// Start and every later handler depend on.
    /// </summary>
    void Awake()
    {
        _ectypetype = PSBattleCommon.ectypeType;
        // Only these two types count as PvP. Every branch below that tests _isPvp follows from
        // this line.
        _isPvp = _ectypetype == EctypeType.Arena || _ectypetype == EctypeType.Wrestle;
        // Exactly one settlement panel is turned on. The final else covers Normal, Hard, Tower,
        // RandomBoss, Activity and any other type.
        if (_ectypetype == EctypeType.Arena)
        {
            _BatterSettlementArena.SetActiveEx(true);
        }
        else if (_ectypetype == EctypeType.Wrestle)
        {
            _BattleSettlementWrestle.SetActiveEx(true);
        }
        else if (_ectypetype == EctypeType.Siege)
        {
            _BatteSettlemenWorldboss.SetActiveEx(true);
        }
        else if (_ectypetype == EctypeType.Guild || _ectypetype == EctypeType.Raid)
        {
            _BatteSettlemenGuildEctype.SetActiveEx(true);
        }
        else if (_ectypetype == EctypeType.Encounter)
        {
            _BatteSettlementEncounter.SetActiveEx(true);
        }
        else if (_ectypetype == EctypeType.Challenge)
        {
            _BattleSettlementChallenge.SetActiveEx(true);
        }
        else
        {
            _BatteSettlementEctype.SetActiveEx(true);     
        }
        // Only one of the two pairs is filled. PvP leaves _ectypeCommon and _ectypeControl null,
        // and PvE leaves the arena pair null, which is why later handlers null-check them.
        if (_isPvp)
        {
            _arenaConmon = PSArenaCommon.Instance;
            _arenaControl = FindObjectOfType<PSArenaControl>();
        }
        else
        {
            _ectypeCommon = PSEctypeCommon.Instance; ;
            _ectypeControl = FindObjectOfType<PSEctypeControl>();
        }
        _listHpBars = new List<UI_DamageBar>();
        _listRoleIcons = new List<UI_BattlerIcon>();
        _listBuffIcons = new List<UI_batterBuffIcon>();
        _listPlayerNames = new List<UI_BatterPlayerName>();
        // The NPC talk panel stays hidden until StartNpcTalk initialises it.
        m_NPCTalk.SetActiveEx(false);
 
    }

    /// <summary>
    /// Returns 0 in PvP because _ectypeCommon is null there. The ChallengeData checks in PvP
    /// therefore receive 0.
    /// </summary>
    int EctypeID { get { return _isPvp ? 0 : _ectypeCommon.ectypeId; } }
    /// <summary>
    /// Subscribes to the controller picked in Awake. If no ectype controller is found in PvE, icons
    /// and controller events are skipped, but timer, settlement and message handlers are still
    /// wired.
    /// </summary>
    void Start()
    {
        if (_isPvp)
        {
            // Builds icons from the arena's left team. In Arena and Wrestle, InitRoleIcons gives
            // leader and retinues cloned icons with no click handler.
            InitRoleIcons(_arenaConmon.listLeftRole, _ectypetype);
            if (null != _battleArena)
                _battleArena.Init();
            //竞技场重写
            _arenaControl.On_EnterLihui += On_EnterLihui;
            _arenaControl.On_ExitLihui += On_ExitLihui;
            _arenaControl.On_EnterUltra += On_EnterUltra;
            _arenaControl.On_ExitUltra += On_ExitUltra;
            _arenaControl.On_FirstBlood += On_FirstBlood;
            _arenaControl.On_DoubleKill += On_DoubleKill;
            _arenaControl.On_TripleKill += On_TripleKill;
            _arenaControl.On_QuadraKill += On_QuadraKill;
            _arenaControl.On_PentaKill += On_PentaKill;
            _arenaControl.On_Over += On_Over;
            _arenaControl.On_ShowTime += On_ShowTime;
            // PvP turns off both the timer's auto check and its acceleration.
            _BatterTimer.SetAotoCheck(false);
            _BatterTimer.SetAccelerate(false);
        }
        else if (null != _ectypeControl)
        {
            InitRoleIcons(_ectypeCommon.listLeftRole, _ectypetype);
            // Hides the timer for three listed ectype ids before the timer options below are set.
            InitTimerPanel();
            _ectypeControl.On_OpenBlackScreen += On_OpenBlackScreen;
            _ectypeControl.On_CloseBlackScreen += On_CloseBlackScreen;
            _ectypeControl.On_InitBossBar += On_InitBossBar;
            _ectypeControl.On_EnterSession += On_EnterSession;
            _ectypeControl.On_ExitSession += On_ExitSession;
            _ectypeControl.On_EnterSwitchJobDrawing += On_EnterSwitchJobDrawing;
            _ectypeControl.On_EnterUltraDrawing += On_EnterUltraDrawing;
            _ectypeControl.On_ExitDrawing += On_ExitDrawing;
            _ectypeControl.On_EnterUltra += On_EnterUltra;
            _ectypeControl.On_ExitUltra += On_ExitUltra;
            _ectypeControl.On_ShowTime += On_ShowTime;
            _ectypeControl.On_Over += On_Over;
            _ectypeControl.On_CompleteChallenge += On_CompleteChallenge;
            // Auto check is on only for non-Raid ectypes that are not solo challenges. For
            // example, a Normal ectype whose id is not solo gives true.
            if (!_isPvp && PSBattleCommon.ectypeType != EctypeType.Raid && !ChallengeData.Instance.IsSoloType(EctypeID))
            {
                _BatterTimer.SetAotoCheck(true);
            }
            else
            {
                _BatterTimer.SetAotoCheck(false);
            }
            // Acceleration uses the auto check rule and also leaves out Siege and Guild.
            if (!_isPvp && PSBattleCommon.ectypeType != EctypeType.Raid 
                      && PSBattleCommon.ectypeType != EctypeType.Siege 
                      && PSBattleCommon.ectypeType != EctypeType.Guild
                      && !ChallengeData.Instance.IsSoloType(EctypeID))
            {
                _BatterTimer.SetAccelerate(true);
            }
            else
            {
                _BatterTimer.SetAccelerate(false);
            }
            if (PSBattleCommon.ectypeType == EctypeType.Challenge)
            {
                // Only Challenge ectypes set up the challenge panel, in solo or team form by
                // ectype id.
                InitChallenge(_ectypeCommon.listLeftRole);
            }
        }
        // Timer handlers are wired in every mode. On_AutoBattle has no effect in PvP, since
        // _ectypeCommon is null there.
        _BatterTimer.OnDelegateAutoBattle += On_AutoBattle;
        _BatterTimer.OnDelegateExite += On_ExitEctype;
        // Subscribes the exit handler to the same panel Awake activated, so every settlement path
        // ends in On_ExitEctype.
        if (_ectypetype == EctypeType.Arena)
        {
            _BatterSettlementArena.DelegateExtitArena += On_ExitEctype;
        }
        else if (_ectypetype == EctypeType.Wrestle)
        {
            _BattleSettlementWrestle.DelegateExtitWrestle += On_ExitEctype;
        }
        else if (_ectypetype == EctypeType.Siege)
        {
            _BatteSettlemenWorldboss.DelegateExtitSiege += On_ExitEctype;
        }
        else if (_ectypetype == EctypeType.Guild || _ectypetype == EctypeType.Raid)
        {
            _BatteSettlemenGuildEctype.DelegateExtitGuild += On_ExitEctype;
        }
        else if (_ectypetype == EctypeType.Encounter)
        {
            _BatteSettlementEncounter.DelegateExtitEncounter += On_ExitEctype;
        }
        else if (_ectypetype == EctypeType.Challenge)
        {
            _BattleSettlementChallenge.DelegateExtitChallenge += On_ExitEctype;
        }
        else
        {
            // The default panel has two exit delegates, one for ectypes and one for tower. Both go
            // to On_ExitEctype, which branches on the stored type.
            _BatteSettlementEctype.DelegateExitEctype += On_ExitEctype;
            _BatteSettlementEctype.DelegateExtitTower += On_ExitEctype;             
        }
        // All result messages are subscribed whatever the type. Each handler decides whether it
        // applies, for example OnMsgFightEndRes ignores types it does not list.
        MessageDispatcher.msgFightEndRes += OnMsgFightEndRes;
        MessageDispatcher.msgSecretShopNotyfy += OnMsgSecretShopNotyfy;
        MessageDispatcher.msgPVPFightEndRes += OnMsgPVPFightEndRes;
        MessageDispatcher.msgTowerFightEndRes += OnMsgTowerFightEndRes;
        MessageDispatcher.msgWorldBossFightEndRes += OnMsgWorldBossFightEndRes;
        MessageDispatcher.msgGuildNestFightEndRes += OnMsgGuildNestFightEndRes;
        MessageDispatcher.msgAckEngagementFightEnd += OnMsgEncounterFightEndRes;
        MessageDispatcher.ClientInit += OnMsgClientInit;
    }


    /// <summary>
    /// Undoes Start's subscriptions in the same branching. MessageDispatcher events are reached
    /// through the type, so a handler left attached would keep calling into this destroyed object.
    /// </summary>
    void OnDestroy()
    {
        _instance = null;       
        // Removes click handlers from every icon. Helper icons never had one, and removing a
        // handler that was never added is a no-op for C# events.
        for (int i = 0; i < _listRoleIcons.Count; i++)
        {
            _listRoleIcons[i].On_ClickIcon -= On_ClickIcon;
        }
        if (_isPvp)
        {
            if (null != _arenaControl)
            {
                //竞技场重写
                _arenaControl.On_EnterLihui -= On_EnterLihui;
                _arenaControl.On_ExitLihui -= On_ExitLihui;
                _arenaControl.On_EnterUltra -= On_EnterUltra;
                _arenaControl.On_ExitUltra -= On_ExitUltra;
                _arenaControl.On_FirstBlood -= On_FirstBlood;
                _arenaControl.On_DoubleKill -= On_DoubleKill;
                _arenaControl.On_TripleKill -= On_TripleKill;
                _arenaControl.On_QuadraKill -= On_QuadraKill;
                _arenaControl.On_PentaKill -= On_PentaKill;
                _arenaControl.On_Over -= On_Over;
                _arenaControl.On_ShowTime -= On_ShowTime;
            }
        }
        else
        {
            if (null != _ectypeControl)
            {
                _ectypeControl.On_OpenBlackScreen -= On_OpenBlackScreen;
                _ectypeControl.On_CloseBlackScreen -= On_CloseBlackScreen;
                _ectypeControl.On_InitBossBar -= On_InitBossBar;
                _ectypeControl.On_EnterSession -= On_EnterSession;
                _ectypeControl.On_ExitSession -= On_ExitSession;
                _ectypeControl.On_EnterSwitchJobDrawing -= On_EnterSwitchJobDrawing;
                _ectypeControl.On_EnterUltraDrawing -= On_EnterUltraDrawing;
                _ectypeControl.On_ExitDrawing -= On_ExitDrawing;
                _ectypeControl.On_EnterUltra -= On_EnterUltra;
                _ectypeControl.On_ExitUltra -= On_ExitUltra;
                _ectypeControl.On_ShowTime -= On_ShowTime;
                _ectypeControl.On_Over -= On_Over;
                _ectypeControl.On_CompleteChallenge -= On_CompleteChallenge;
            }
        }
        _BatterTimer.OnDelegateAutoBattle -= On_AutoBattle;
        _BatterTimer.OnDelegateExite -= On_ExitEctype;
        if (_ectypetype == EctypeType.Arena)
        {
            _BatterSettlementArena.DelegateExtitArena -= On_ExitEctype;
        }
        else if (_ectypetype == EctypeType.Wrestle)
        {
            _BattleSettlementWrestle.DelegateExtitWrestle -= On_ExitEctype;
        }
        else if (_ectypetype == EctypeType.Siege)
        {
            _BatteSettlemenWorldboss.DelegateExtitSiege -= On_ExitEctype;
        }
        else if (_ectypetype == EctypeType.Guild || _ectypetype == EctypeType.Raid)
        {
            _BatteSettlemenGuildEctype.DelegateExtitGuild -= On_ExitEctype;
        }
        else if (_ectypetype == EctypeType.Encounter)
        {
            _BatteSettlementEncounter.DelegateExtitEncounter -= On_ExitEctype;
        }
        else if (_ectypetype == EctypeType.Challenge)
        {
            _BattleSettlementChallenge.DelegateExtitChallenge -= On_ExitEctype;
        }
        else
        {
            _BatteSettlementEctype.DelegateExitEctype -= On_ExitEctype;
            _BatteSettlementEctype.DelegateExtitTower -= On_ExitEctype;             
        }
        MessageDispatcher.msgFightEndRes -= OnMsgFightEndRes;
        MessageDispatcher.msgSecretShopNotyfy -= OnMsgSecretShopNotyfy;
        MessageDispatcher.msgPVPFightEndRes -= OnMsgPVPFightEndRes;
        MessageDispatcher.msgTowerFightEndRes -= OnMsgTowerFightEndRes;
        MessageDispatcher.msgWorldBossFightEndRes -= OnMsgWorldBossFightEndRes;
        MessageDispatcher.msgGuildNestFightEndRes -= OnMsgGuildNestFightEndRes;
        MessageDispatcher.msgAckEngagementFightEnd -= OnMsgEncounterFightEndRes;
        MessageDispatcher.ClientInit -= OnMsgClientInit;
    }

    #endregion

    #region Logic

    /// <summary>
    /// Spawns one floating number for a hit or heal on role, placed at targetPos on the HUD. It
    /// tweens upward from 100 to 200 local units above the spawn point.
    /// </summary>
    public void OnCreateDamageNums(PSBattleRole role, int value, Vector3 targetPos, bool isCrit)
    {
        if (null == _DamageNum) return;
        if (null == _DamageCtitNum) return;
        UI_DamageNum dum;
        if (!isCrit)
            dum = Instantiate(_DamageNum, _DamageNum.transform.position, Quaternion.identity) as UI_DamageNum;
        else
            dum = Instantiate(_DamageCtitNum, _DamageCtitNum.transform.position, Quaternion.identity) as UI_DamageNum;
        // Destroyed numbers compare equal to null in Unity. Pruning them here keeps the list used
        // by the ultra toggles small.
        _listDamageNum.RemoveAll(damageNum => null == damageNum);
        _listDamageNum.Add(dum);
        // Converts world position to screen space with the main camera, then into the HUD camera's
        // world space. z is zeroed so the number sits on the UI plane.
        _screenPos = Camera.main.WorldToScreenPoint(targetPos);
        _screenPos = _DamageCamare.camera.ScreenToWorldPoint(_screenPos);
        _screenPos.z = 0;
        dum.Init(role);
        dum.transform.parent = _DamageNum.transform.parent;
        dum.transform.position = _screenPos;
        TweenPosition tp = dum.TweenPos;
        tp.from = new Vector3(dum.transform.localPosition.x, dum.transform.localPosition.y + 100, dum.transform.localPosition.z);
        tp.to = new Vector3(dum.transform.localPosition.x, dum.transform.localPosition.y + 200, dum.transform.localPosition.z);
        // Positive values are damage. Zero and negatives go to the heal branch, which shows the
        // negated value. For example, value -45 gives "cure+cure4cure5" and value 0 gives
        // "cure+cure0".
        if (value > 0)
        {
            // Side and crit choose the prefix. For example, 123 on a left role without crit gives
            // "left-left1left2left3".
            if (role.isLeftRole)
            {
                if (isCrit)
                    dum.mLabel.SetTextEx("leftCrit" + ProcessNums(value.ToString(), "left"));
                else
                    dum.mLabel.SetTextEx("left-" + ProcessNums(value.ToString(), "left"));
            }
            else
            {
                if (isCrit)
                    dum.mLabel.SetTextEx("rightCrit" + ProcessNums(value.ToString(), "right"));
                else
                    dum.mLabel.SetTextEx("right-" + ProcessNums(value.ToString(), "right"));
            }
        }
        else
        {
            dum.mLabel.SetTextEx("cure+" + ProcessNums((-value).ToString(), "cure"));
        }
        dum.SetActiveEx(true);
        // While the current layer is "Aoyi", numbers for roles outside that layer are created
        // hidden, matching what On_EnterUltra does for existing ones.
        if (PSBattleCommon.curLayer == "Aoyi") 
        {
            if (role.gameObject.layer != LayerMask.NameToLayer("Aoyi"))
                dum.Show(false);
        }
        // In PvP every hit or heal also refreshes the team HP total in the arena title bar for the
        // role's side.
        if (_isPvp)
        {
            UpdataArenaTitleBar(role.isLeftRole);
        }
    }

    /// <summary>
    /// Puts Add in front of each character of text. ("12", "right") gives "right1right2", and an
    /// empty text gives an empty string.
    /// </summary>
    string ProcessNums(string text, string Add)
    {
        string numString = string.Empty;
        for (int i = 0; i < text.Length; i++)
        {
            numString += Add + text[i];
        }
        return numString;
    }


    /// <summary>
    /// Creates a half-scale buff icon for role and returns its index in _listBuffIcons. For gold or
    /// silver bosses, the index is also stored on the boss panel's buff icon so later updates reach
    /// both.
    /// </summary>
    public int CreateBuffIcon(PSBattleRole role, float boxHeight)
    {
        UI_batterBuffIcon buffIcon = Instantiate(_batterBuff, _DamageBar.transform.position, Quaternion.identity) as UI_batterBuffIcon;
        buffIcon.transform.parent = _batterBuff.transform.parent;
        buffIcon.transform.localScale = 0.5f * Vector3.one;
        buffIcon.Init(role, boxHeight);
        buffIcon.SetActiveEx(true);
        _listBuffIcons.Add(buffIcon);
        if ((role.fightInfo.roleType == RoleType.BossGold) || (role.fightInfo.roleType == RoleType.BossSilver))
        {
            _battleBoss.buffIcon.index = _listBuffIcons.Count - 1;
        }
        return _listBuffIcons.Count - 1;
    }

    /// <summary>
    /// index must come from CreateBuffIcon. Changes to the icon whose index the boss panel stored
    /// are copied onto the boss panel too.
    /// </summary>
    public void UpdateBuffIcon(int index, int buffId, bool IsAdd, string Icon)
    {
        if (null == _listBuffIcons[index]) return;
        UI_batterBuffIcon batterBuffIcon = _listBuffIcons[index];
        batterBuffIcon.UpdateBuff(buffId, IsAdd, Icon);
        if (index == _battleBoss.buffIcon.index)
        {
            _battleBoss.buffIcon.UpdateBuff(buffId, IsAdd, Icon);
        }
    }

    /// <summary>
    /// Out-of-range or null indices are ignored. The slot stays in the list, so other buff icon ids
    /// keep their meaning.
    /// </summary>
    public void DestoryBuffIcon(int index)
    {
        if (index < 0) return;
        if (null == _listBuffIcons) return;
        if (index >= _listBuffIcons.Count) return;
        if (null == _listBuffIcons[index]) return;
        _listBuffIcons[index].DestoryBuffIcon();
        if (index == _battleBoss.buffIcon.index)
        {
            _battleBoss.buffIcon.DestoryBuffIcon();
        }
    }

    /// <summary>
    /// Creates a name label above _batter and returns its index in _listPlayerNames. If the
    /// template is missing it returns 0 without creating anything.
    /// </summary>
    public int OnCreatPlayerName(PSBattleRole _batter, float boxHeight, string Name)
    {
        if (null == _PlayerName) return 0;
        UI_BatterPlayerName element = Instantiate(_PlayerName, _DamageBar.transform.position, Quaternion.identity) as UI_BatterPlayerName;
        element.transform.parent = _batterBuff.transform.parent;
        element.transform.localScale = Vector3.one;
        element.SetName(Name);
        element.Init(_batter, boxHeight);
        element.SetActiveEx(true);
        _listPlayerNames.Add(element);
        return _listPlayerNames.Count - 1;
    }

    /// <summary>
    /// Range-checked like DestoryBuffIcon. The slot is left in place so other name ids stay valid.
    /// </summary>
    public void OnDestoryPlayerName(int index)
    {
        if (index < 0) return;
        if (null == _listPlayerNames) return;
        if (index >= _listPlayerNames.Count) return;
        if (null == _listPlayerNames[index]) return;
        _listPlayerNames[index].DestoryElement();
    }

    /// <summary>
    /// Creates an HP bar at targetPos and returns its index, which later goes to UpdateDamage and
    /// OnDestroyDamageBar. If the template is missing it returns 0.
    /// </summary>
    public int OnCreateDamageBar(Vector3 targetPos, RoleType mPlayType, PSBattleRole batter, float height)
    {
        if (null == _DamageBar) return 0;
        UI_DamageBar bar = Instantiate(_DamageBar, _DamageBar.transform.position, Quaternion.identity) as UI_DamageBar;
        _screenPos = Camera.main.WorldToScreenPoint(targetPos);
        _screenPos = _DamageCamare.camera.ScreenToWorldPoint(_screenPos);
        _screenPos.z = 0;
        bar.transform.parent = _DamageBar.transform.parent;
        bar.transform.position = _screenPos;
        bar.transform.localScale = new Vector3(1, 1, 1);
        bar.role = batter;
        bar.Init(batter.gameObject, height, 2);
        // Left-side bars flip the red fill's invert flag and switch to the green style, so the two
        // teams' bars differ.
        if (batter.isLeftRole)
        {
            UISprite redBlood = bar.RedBlood;
            redBlood.invert = !redBlood.invert;
            bar.ToGreenBar();
        }

        bar.SetActiveEx(true);
        _listHpBars.Add(bar);
        return _listHpBars.Count - 1;
    }

    /// <summary>
    /// Shows a skill tip through _battlerSkill. Position comes from the skill camera and keeps
    /// targetPos.z instead of flattening it.
    /// </summary>
    public void OnCreateSkillTip(int skillId, Vector3 targetPos, PSBattleRole _batter, float height, float AddDepth)
    {
        _screenPos = Camera.main.WorldToScreenPoint(targetPos);
        _screenPos = _SkillCamera.camera.ScreenToWorldPoint(_screenPos);
        _screenPos.z = targetPos.z;
        _battlerSkill.OnShowSkill(skillId, _screenPos, _batter, height, AddDepth);
    }

    /// <summary>
    /// Same placement as OnCreateSkillTip, but _battlerSkill shows a speech string instead of a
    /// skill.
    /// </summary>
    public void OnCreateRoleSpeak(string strSpeak, Vector3 targetPos, PSBattleRole _batter, float height, float AddDepth)
    {
        _screenPos = Camera.main.WorldToScreenPoint(targetPos);
        _screenPos = _SkillCamera.camera.ScreenToWorldPoint(_screenPos);
        _screenPos.z = targetPos.z;
        _battlerSkill.OnShowSpeak(strSpeak,_screenPos, _batter, height, AddDepth);
    }

    public void OnHideSkillTip(PSBattleRole role)
    {
        _battlerSkill.Break(role);
    }


    public void OnCreateShowText(PSBattleRole role,FightShowText fightShowText,string strNum)
    {
        if (null == role || null == _flutter) return;
        UI_BatterFlutterWords element = Instantiate(_flutter, _flutter.transform.position, Quaternion.identity) as UI_BatterFlutterWords;
        _listBuffWord.RemoveAll(buffWord => null == buffWord);
        _listBuffWord.Add(element);
        _screenPos = Camera.main.WorldToScreenPoint(role.transform.position);
        _screenPos = _DamageCamare.camera.ScreenToWorldPoint(_screenPos);
        _screenPos.z = 0;
        element.transform.parent = _flutter.transform.parent;
        element.transform.position = _screenPos;
        element.transform.localScale = Vector3.one;
        element.Init(role, fightShowText,strNum);
        if (PSBattleCommon.curLayer == "Aoyi")
        {
            if (role.gameObject.layer != LayerMask.NameToLayer("Aoyi"))
                element.ShowControl(false);
        }
    }

    /// <summary>
    /// Maps a world position to a UI position. flag 1 uses the skill camera and flag 2 the damage
    /// camera; any other flag returns the raw screen coordinate.
    /// </summary>
    public Vector3 UpdateItemPos(Vector3 targetPos, int flag)
    {
        Vector3 screenPos = Camera.main.WorldToScreenPoint(targetPos);
        if (flag == 1)
        {
            screenPos = _SkillCamera.camera.ScreenToWorldPoint(screenPos);
        }
        else if (flag == 2) 
        {
            screenPos = _DamageCamare.camera.ScreenToWorldPoint(screenPos);
        }
        return screenPos; 
    }

    //更新位置
    public void UpdateDamage(float curValue, float fullValue, int bloodBarId, Vector3 targetPos, RoleType roleType, PSBattleRole role)
    {
        // Refreshes HP bar bloodBarId. It sets HP and shield fill ratios, refreshes team icon HP
        // when a team role changed, and moves the bar over targetPos. A slot destroyed by
        // OnDestroyDamageBar goes to the error branch.
        if (null != _listHpBars[bloodBarId])
        {
            UI_DamageBar ub = _listHpBars[bloodBarId];
            // The fill ratio is capped at 1 just below, so 120/100 shows as full. Values under 1
            // pass unchanged.
            float value = curValue / fullValue;
            if (null != ub)
            {
                if (value >= 1)
                {
                    value = 1;
                }
                ub.ChangHp(value);
                int curValueTemp = role.GetAllCurShieldValue();
                int fullValueTemp = role.GetAllMaxShieldValue();
                // Shield ratio is total current shield over total max shield, and 0 when the max
                // is 0. For example, 30 of 60 gives 0.5.
                float valueTemp = fullValueTemp == 0 ? 0 : (float)curValueTemp / (float)(fullValueTemp);
                ub.ChangeProtectedBloodBar(valueTemp);
            }
            //任务更新头像血量
            if (roleType == RoleType.Retinue || roleType == RoleType.Leader || roleType == RoleType.Helper)
            {
                // Any change to a retinue, leader or helper refreshes every icon's HP, not only
                // the role that changed.
                for (int i = 0; i < _listRoleIcons.Count; i++)
                {
                    _listRoleIcons[i].UpdateBlood();
                }
            }

            Vector3 screenPos = Camera.main.WorldToScreenPoint(targetPos);
            screenPos = _DamageCamare.camera.ScreenToWorldPoint(screenPos);
            screenPos.z = 0;
            // Places the bar 0.16 units right of the role's HUD point and re-activates it. This
            // also brings back bars that On_EnterUltra hid.
            _listHpBars[bloodBarId].transform.position = new Vector3(screenPos.x + 0.16f, screenPos.y, screenPos.z);
            _listHpBars[bloodBarId].SetActiveEx(true);
        }
        else
        {
            Debug.LogError(bloodBarId + "mHpBar[bloodBarId] is null");
        }
    }

    //更新技能量头像效果
    public void UpdateEnergy()
    {
        // Asks each icon to redraw its energy. Null slots are skipped.
        for (int i = 0; i < _listRoleIcons.Count; i++)
        {
            if (null != _listRoleIcons[i])
            {
                _listRoleIcons[i].UpdateEneger();
            }
        }
    }

    //更新绝技量
    public void UpdateJobEnergy()
    {
        // Only the master icon shows job energy, so nothing happens when it is not assigned.
        if (null == _MasterIcon) return;
       _MasterIcon.UpdateJobEneger();
    }

    //掉线
    public void Disconnect(int index)
    {
        // index is a position in _listRoleIcons, not in the role list. Positions past the end, or
        // null slots, return silently.
        if (index >= _listRoleIcons.Count || null == _listRoleIcons[index])
        {
            return;
        }
        _listRoleIcons[index].Disconnect();
    }

    //自动奥义
    public void EnableAoyi(int index)
    {
        // Marks the icon as auto-Aoyi. A solo challenge also updates its panel when that icon's
        // role is the leader.
        if (index >= _listRoleIcons.Count || null == _listRoleIcons[index])
        {
            return;
        }
        _listRoleIcons[index].EnableAoyi();
        OnChallengeMasterEnableAoyi(_listRoleIcons[index].role);
    }

    //禁用自动奥义
    public void DisableAoyi(int index)
    {
        // Mirrors EnableAoyi, telling the solo challenge panel to disable when the leader's icon
        // changes.
        if (index >= _listRoleIcons.Count || null == _listRoleIcons[index])
        {
            return;
        }
        _listRoleIcons[index].DisableAoyi();
        OnChallengeMasterDisableAoyi(_listRoleIcons[index].role);
    }

    /// <summary>
    /// roleIndex is a position in _listRoleIcons. Past-the-end or null entries are ignored, as in
    /// the other per-icon methods.
    /// </summary>
    public void ShowChangeJobIcon(int roleIndex)
    {
        if (roleIndex >= _listRoleIcons.Count || null == _listRoleIcons[roleIndex])
        {
            return;
        }
        _listRoleIcons[roleIndex].ShowChangeJobIcon();
    }

    public void HideChangeJobIcon(int roleIndex)
    {
        if (roleIndex >= _listRoleIcons.Count || null == _listRoleIcons[roleIndex])
        {
            return;
        }
        _listRoleIcons[roleIndex].HideChangeJobIcon();
    }

    //能够切换职业
    public void EnableChangeJob(int roleIndex, int changeIndex)
    {
        // changeIndex is passed on to the icon unchecked. Only roleIndex is bounds-checked here.
        if (roleIndex >= _listRoleIcons.Count || null == _listRoleIcons[roleIndex])
        {
            return;
        }
        _listRoleIcons[roleIndex].EnableChangeJob(changeIndex);
    }

    //禁用切换职业
    public void DisableChangeJob(int roleIndex, int changeIndex)
    {
        if (roleIndex >= _listRoleIcons.Count || null == _listRoleIcons[roleIndex])
        {
            return;
        }
        _listRoleIcons[roleIndex].DisableChangeJob(changeIndex);
    }

    //显示小伙伴头像
    public void ShowHelperIcons()
    {
        // Shows only icons whose role is a Helper. Icons with no role, or a role of another type,
        // are left as they are.
        foreach (var item in _listRoleIcons)
        {
            if (null == item) continue;
            PSBattleRole _role = item.role;
            if (null == _role) continue;
            RoleType roleType = _role.fightInfo.roleType;
            if (roleType == RoleType.Helper)
            {
                item.gameObject.SetActive(true);
            }
        }
    }
    //隐藏小伙伴头像
    public void HideHelperIcons()
    {
        // Counterpart of ShowHelperIcons, hiding helper icons with the same filtering.
        foreach (var item in _listRoleIcons)
        {
            if (null == item) continue;
            PSBattleRole _role = item.role;
            if (null == _role) continue;
            RoleType roleType = _role.fightInfo.roleType;
            if (roleType == RoleType.Helper)
            {
                item.gameObject.SetActive(false);
            }
        }
    }

    //更新BOSS血条
    public void UpdataBossBar()
    {
        // The boss panel is optional, so each boss call is skipped when it is absent.
        if (null == _battleBoss) return;
        _battleBoss.RefreshHp();
    }

    public void UpdateBatterTime(int seconds)
    {
        // Every timer call is skipped when no timer is assigned.
        if (null == _BatterTimer) return;
        _BatterTimer.UpdateTime(seconds);
    }

    public void OnPauseGame()
    {
        if (null == _BatterTimer) return;
        _BatterTimer.OnBtnPause();
    }


    //失去目标
    public void OnDestroyDamageBar(int bloodBarId)
    {
        // Destroys the bar's object but keeps its slot. The id is never reused, and UpdateDamage
        // for it afterwards logs an error.
        if (null != _listHpBars[bloodBarId])
        {
            Destroy(_listHpBars[bloodBarId].gameObject);
        }
    }

    //隐藏BOSS血条
    public void OnHideBossBar()
    {
        if (null == _battleBoss) return;
        _battleBoss.Hide();
    }

    /// <summary>
    /// In PvE, asks the controller to start the job-switch drawing for index. The challenge panel
    /// refresh runs in either mode.
    /// </summary>
    public void OnChangeJob(int index, PSBattleRole battler)
    {
        if (null != _ectypeControl)
        {
            _ectypeControl.EnterSwitchJobDrawing(index);
        }
        OnChallengeMasterChangeJob(battler);
    }

    public void SetChangeJobEffect(bool value)
    {
        // Toggles the job effect on every icon, skipping null slots.
        for (int i = 0; i < _listRoleIcons.Count; i++)
        {
            if (null != _listRoleIcons[i])
            {
                _listRoleIcons[i].SetJobEffect(value);
            }
        }
    }

    public void OnBatterShout(string contant)
    {
        // Empty or invalid text, as judged by StringHelper.Valid, is dropped before the shout
        // panel is shown.
        if (!StringHelper.Valid(contant)) return;
        if (null == _BatterShout) return;
        _BatterShout.Speak(contant);
        _BatterShout.SetActiveEx(true);
    }


    public void StartNpcTalk(NPCTalk talk,int sessionId,int typeId)
    {
        // Only initialises the talk panel that Awake hid; showing it is left to that panel.
        m_NPCTalk.Init(talk,sessionId,typeId);
    }

    /// <summary>
    /// In PvP the arena's left list comes back as it is. In PvE a new list is built that leaves out
    /// helpers, so its indices do not match listLeftRole.
    /// </summary>
    public List<PSBattleRole> GetLeftRoles()
    {
        if (_isPvp)
        {
            return _arenaConmon.listLeftRole;
        }
        else
        {
            List<PSBattleRole> roleList = new List<PSBattleRole>();
            for (int i = 0; i < _ectypeCommon.listLeftRole.Count; i++)
            {
                if (_ectypeCommon.listLeftRole[i].fightInfo.roleType == RoleType.Helper)
                {
                    continue;
                }
                roleList.Add(_ectypeCommon.listLeftRole[i]);
            }
            return roleList;
        }
    }

    /// <summary>
    /// No filtering on either side: the arena's or the ectype's right-hand list comes back as it
    /// is.
    /// </summary>
    public List<PSBattleRole> GetRightRoles()
    {
        if (_isPvp)
        {
            return _arenaConmon.listRightRole;
        }
        else
        {
            return _ectypeCommon.listRightRole;
        }
    }

    /// <summary>
    /// Only Guild and Encounter list helpers. Other types get an empty list.
    /// </summary>
    public List<PSBattleRole> GetHelpersRoles()
    {
        List<PSBattleRole> listRole = new List<PSBattleRole>();
        if (_ectypetype == EctypeType.Guild || _ectypetype == EctypeType.Encounter)
        {
            for (int i = 0; i < _ectypeCommon.listLeftRole.Count; i++)
            {
                if (_ectypeCommon.listLeftRole[i].fightInfo.roleType != RoleType.Helper)
                {
                    continue;
                }
                listRole.Add(_ectypeCommon.listLeftRole[i]);
            }
        }
        return listRole;
    }

    /// <summary>
    /// Builds the left-team statistics in the order the settlement panels show them.
    /// </summary>
    public List<FightStatisticInfo> GetLeftStatistics()
    {
        List<FightStatisticInfo> listInfo = new List<FightStatisticInfo>();
        // In PvP, row i comes from the arena's statistic for left role i.
        if (_isPvp)
        {
            for (int i = 0; i < GetLeftRoles().Count; i++)
            {
                listInfo.Add(_arenaConmon.GetLeftStatistic(i));
            }
        }
        else if (_ectypetype == EctypeType.Raid)
        {
            for (int i = 0; i < _ectypeCommon.listLeftRole.Count; i++)
            {
                PSBattleRole role = _ectypeCommon.listLeftRole[i];
                if (role.fightInfo.roleType == RoleType.Helper)
                {
                    continue;
                }
                int harm = 0, cure = 0, hurt = 0;
                foreach (var result in _listPlayerResult)
                {
                    if (result.user_id == role.roleId)
                    {
                        harm = (int)result.harm;
                        cure = (int)result.cure;
                        hurt = (int)result.hurt;
                        break;
                    }
                }
                listInfo.Add(new FightStatisticInfo(harm,cure,hurt,0,0,0,0));
            }
        } 
        else
        {
            // In PvE, GetLeftStatistic receives i as an index into the full listLeftRole. Helpers
            // are skipped in the loop, so the rows match the roles GetLeftRoles returns.
            for (int i = 0; i < _ectypeCommon.listLeftRole.Count; i++)
            {
                if (_ectypeCommon.listLeftRole[i].fightInfo.roleType == RoleType.Helper)
                {
                    continue;
                }
                listInfo.Add(_ectypeCommon.GetLeftStatistic(i));
            }
        }
        return listInfo;
    }

    /// <summary>
    /// Same Guild/Encounter filter as GetHelpersRoles, with rows in helper order.
    /// </summary>
    public List<FightStatisticInfo> GetHelperStatistics()
    {
        List<FightStatisticInfo> listInfo = new List<FightStatisticInfo>();
        if (_ectypetype == EctypeType.Guild || _ectypetype == EctypeType.Encounter)
        {
            for (int i = 0; i < _ectypeCommon.listLeftRole.Count; i++)
            {
                if (_ectypeCommon.listLeftRole[i].fightInfo.roleType != RoleType.Helper)
                {
                    continue;
                }
                listInfo.Add(_ectypeCommon.GetLeftStatistic(i));
            }
        }
        return listInfo;
    }

    /// <summary>
    /// Only PvP has right-side statistics. PvE gets an empty list.
    /// </summary>
    public List<FightStatisticInfo> GetRightStatistics()
    {
        List<FightStatisticInfo> listInfo = new List<FightStatisticInfo>();
        if (_isPvp)
        {
            for (int i = 0; i < GetRightRoles().Count; i++)
            {
                listInfo.Add(_arenaConmon.GetRightStatistic(i));
            }
        }
        return listInfo;
    }

    /// <summary>
    /// Finds the largest value of each statistic across the rows chosen below.
    /// </summary>
    public StatisticMaxInfo CalculateMaxStatictisInfo()
    {
        // Every maximum starts at 1, so it is at least 1 even when all values are 0 or no rows
        // exist. For example, rows with damage 0 and 250 give exportDamageMax 250, and all-zero
        // rows give 1.
        int exportDamageMax = 1;
        int exportCureMax = 1;
        int beDamageMax = 1;
        int beCureMax = 1;
        int curEnergyMax = 1;
        int curHpMax = 1;
        int maxHpMax = 1;
        List<FightStatisticInfo> listInfo = new List<FightStatisticInfo>();
        
        // PvP compares both teams, Guild adds helpers to the left team, and every other type uses
        // the left team only.
        if (_isPvp)
        {  
            listInfo.AddRange(GetLeftStatistics());
            listInfo.AddRange(GetRightStatistics());
        }
        else if (_ectypetype == EctypeType.Guild)
        {
            listInfo.AddRange(GetLeftStatistics());
            listInfo.AddRange(GetHelperStatistics());
        }
        else
        {
            listInfo.AddRange(GetLeftStatistics());
        }
        for (int i = 0; i < listInfo.Count; i++)
        {
            exportDamageMax = listInfo[i].exportDamage <= exportDamageMax ?  exportDamageMax : listInfo[i].exportDamage;
            exportCureMax = listInfo[i].exportCure <= exportCureMax ? exportCureMax : listInfo[i].exportCure;
            beDamageMax = listInfo[i].beDamage <= beDamageMax ? beDamageMax : listInfo[i].beDamage;
            beCureMax = listInfo[i].beCure <= beCureMax ? beCureMax : listInfo[i].beCure;
            curEnergyMax = listInfo[i].curEnergy <= curEnergyMax ? curEnergyMax : listInfo[i].curEnergy;
            curHpMax = listInfo[i].curHp <= curHpMax ? curHpMax : listInfo[i].curHp;
            maxHpMax = listInfo[i].maxHp <= maxHpMax ? maxHpMax : listInfo[i].maxHp;
        }
        return new StatisticMaxInfo(exportDamageMax, exportCureMax, beDamageMax, beCureMax, curEnergyMax, curHpMax, maxHpMax);
    }
    #endregion
    #region Event
    //黑屏
    void On_OpenBlackScreen(bool isAlpha, string showText)
    {
        // Shows the black screen, passing isAlpha and showText straight to the panel.
        _batteBlackScreen.OpenBlackScreen(isAlpha,showText);
    }
    void On_CloseBlackScreen()
    {
        _batteBlackScreen.CloseBlackScreen();
    }

    //一血
    void On_FirstBlood()
    {
        // The kill-streak handlers pass the streak length to the arena panel: 1 for first blood up
        // to 5 for a penta kill.
        _battleArena.Kill(1);
    }

    //双杀
    void On_DoubleKill()
    {
        _battleArena.Kill(2);
    }

    //三杀
    void On_TripleKill()
    {
        _battleArena.Kill(3);
    }

    //四杀
    void On_QuadraKill()
    {
        _battleArena.Kill(4);
    }

    //五杀
    void On_PentaKill()
    {
        _battleArena.Kill(5);
    }

    //自动战斗响应
    void On_AutoBattle(bool value)
    {
        // Sends the timer's auto-battle toggle to the ectype data. In PvP there is no ectype data,
        // so the toggle is ignored.
        if (null != _ectypeCommon)
        {
            _ectypeCommon.autoBattle = value;
        }
    }

    //倒计时响应
    void On_ShowTime(int seconds)
    {
        // Forwards the controllers' countdown to the timer display.
        UpdateBatterTime(seconds);
    }

    //退出副本
    void On_ExitEctype(bool isWin)
    {   
        // Normal and Hard store a world-map cache with the ectype's chapter and type, then load
        // WorldMap. If the ectype is missing it returns at once, before ClearBattleData runs.
        if (_ectypetype == EctypeType.Normal || _ectypetype == EctypeType.Hard)
        {
            Ectype ectype = DataLoad.Instance.GetEctype(EctypeID);
            if (ectype == null)
            {
                return;
            }
            WorldMapCacheDate worldCache = new WorldMapCacheDate(ectype.ChapterID, ectype.ectypeType);
            GlobalSet.Instance.WorldMapCacheDate = worldCache;
            if (null != SceneCommon.Instance)
            {
                SceneCommon.Instance.LoadScene("WorldMap");
            }
        }
        else if (_ectypetype == EctypeType.RandomBoss)
        {
            // RandomBoss goes back to the activity UI, or to the challenge UI if that flag is set
            // instead; with neither flag set it falls back to the world map.
            if (GlobalSet.Instance.IsReturnActivityEctype)
            {
                SceneCommon.Instance.ReturnCityAndOpenUI(UIFlag.UI_ActivityEctype, null);
            }
            else if (GlobalSet.Instance.IsReturnChallenge)
            {
                SceneCommon.Instance.ReturnCityAndOpenUI(UIFlag.UI_Challenge, null);
            }
            else
            {
                if (null != SceneCommon.Instance)
                    SceneCommon.Instance.LoadScene("WorldMap");
            }
        }
        else if (_ectypetype == EctypeType.Arena)
        {
            SceneCommon.Instance.ReturnCityAndOpenUI(UIFlag.UI_Arena, null);
        }
        else if (_ectypetype == EctypeType.Guild)
        {
            // Guild looks up the ectype by GlobalSet's EctypeId, not EctypeID, and reopens that
            // chapter. If the ectype is missing it returns without clearing battle data.
            Ectype ectype = DataLoad.Instance.GetEctype(GlobalSet.Instance.EctypeId);
            if (ectype == null)
            {
                return;
            }
            SceneCommon.Instance.ReturnCityAndOpenUI(UIFlag.UI_GuildChapter, ectype.ChapterID);
        }
        else if (_ectypetype == EctypeType.Siege)
        {
            SceneCommon.Instance.ReturnCityAndOpenUI(UIFlag.UI_Siege, null);
        }
        else if (_ectypetype == EctypeType.Tower)
        {
            // Tower passes !isWin to the tower UI, so a loss sends true.
            SceneCommon.Instance.ReturnCityAndOpenUI(UIFlag.UI_Tower, !isWin);
        }
        else if (_ectypetype == EctypeType.Activity)
        {
            SceneCommon.Instance.ReturnCityAndOpenUI(UIFlag.UI_ActivityEctype, null);
        }
        else if (_ectypetype == EctypeType.Raid)
        {
            // A Raid with GuildID 0 loads the main city. Otherwise it reopens the guild, chapter
            // and ectype screens for the stored chapter and boss ectype.
            if (GuildData.Instance.GuildID == 0)
            {
                SceneCommon.Instance.LoadMainCity();
            }
            else
            {
                SceneCommon.Instance.ReturnCityAndOpenUI(UIFlag.UI_Guild, UIFlag.UI_GuildChapter, UIFlag.UI_GuildEctype, null,
                                                            GuildData.Instance.ChapterID, GuildData.Instance.BossEctypeID);
            }
        }
        else if (_ectypetype == EctypeType.Wrestle)
        {
            SceneCommon.Instance.ReturnCityAndOpenUI(UIFlag.UI_Friend, null);
        }
        else if (_ectypetype == EctypeType.Encounter)
        {
            // A lost Encounter reopens the encounter UI. A win loads the main city.
            if (!isWin)
            {
                SceneCommon.Instance.ReturnCityAndOpenUI(UIFlag.UI_Encounter, null);
            }
            else
            {
                SceneCommon.Instance.LoadMainCity();
            }
        }
        else if (_ectypetype == EctypeType.Challenge)
        {
            SceneCommon.Instance.ReturnCityAndOpenUI(UIFlag.UI_Challenge, null);
        }
        // Reached by every type except the two early returns above. Battle data is cleared after
        // the next scene has been requested.
        GlobalSet.Instance.ClearBattleData();
    }

    //点击头像
    void On_ClickIcon(UI_BattlerIcon roleIcon)
    {
        // Only PvE icons get this handler. roleIcon.index is the role-list index given to Init,
        // which On_EnterUltraDrawing uses to index listLeftRole.
        if (null != _ectypeControl)
        {
            _ectypeControl.EnterUltraDrawing(roleIcon.index);
        }
    }

    //初始化BOSS血条
    void On_InitBossBar(int groupId)
    {
        // Initialises the boss bar from the first gold or silver boss in groupId, then stops. If
        // the group has neither, the bar is left unchanged.
        foreach (var role in _ectypeCommon.listRightRole)
        {
            if (null == role)
            {
                continue;
            }
            if (groupId != role.groupId)
            {
                continue;
            }
            if (null == role)
            {
                continue;
            }
            if (role.fightInfo.roleType == RoleType.BossGold)
            {
                _battleBoss.Init(role, BossType.Glod);
                break;
            }
            else if (role.fightInfo.roleType == RoleType.BossSilver)
            {
                _battleBoss.Init(role, BossType.Silver);
                break;
            }
        }
    }

    //进入聚焦
    void On_EnterSession(int groupId)
    {
        // Entering a session makes icons clickable and re-enables the solo challenge panel. The
        // group id is not used.
        EnableIcon();
    }

    //退出聚焦
    void On_ExitSession(int groupId)
    {
        // Leaving a session disables icon clicks and the solo challenge panel.
        DisableIcon();
    }

    //出现立绘
    void On_EnterLihui(bool IsLeft,int Num)
    {
        // For the left side, Num is a position in _listRoleIcons and only that icon reacts. For
        // the right side, it indexes the arena's right team, and a missing role, ultra skill or
        // job stops before the drawing plays.
        if (IsLeft)
        {
            if (Num < _listRoleIcons.Count)
            {
                _listRoleIcons[Num].EnterAutoAoyi();
            }
        }
        else
        {
            if (_arenaConmon.listRightRole.Count < Num + 1)
            {
                return;
            }
            PSBattleRole battler = _arenaConmon.listRightRole[Num];
            if (null == battler)
            {
                return;
            }
            Skill skill = DataLoad.Instance.GetSkill(battler.GetUltraId());
            if (skill == null)
            {
                return;
            }
            Job job = DataLoad.Instance.GetJob(battler.fightInfo.jobId);
            if (job == null)
            {
                return;
            }
            if (null != _battlerSkill)
            {
                _battlerSkill.PlayDrawing(skill, job.UltraDrawing);
                _battlerSkill.OpenZheZhao();
            }
        }

    }

    //退出立绘
    void On_ExitLihui(bool isLeft,int GroupId)
    {
        // Stops the drawing and closes ZheZhao in either direction, then makes icons clickable
        // again.
        if (null != _battlerSkill)
        {
            _battlerSkill.StopDrawing();
            _battlerSkill.CloseZheZhao();
        }
        EnableIcon();
    }

    //出现切换职业的立绘
    void On_EnterSwitchJobDrawing(int index)
    {
        // index is a position in listLeftLeader. The drawing uses the leader's born skill and its
        // job's UltraDrawing; a missing skill or job returns without showing anything.
        PSBattleLeader role = _ectypeCommon.listLeftLeader[index];
        Skill skill = DataLoad.Instance.GetSkill(role.bornSkillId);
        if (skill == null)
        {
            return;
        }
        Job job = DataLoad.Instance.GetJob(role.fightInfo.jobId);
        if (job == null)
        {
            return;
        }
        if (null != _battlerSkill)
        {
            _battlerSkill.PlayDrawing(skill, job.UltraDrawing);
            _battlerSkill.OpenZheZhao();
        }
    }

    //进入绝技立绘
    void On_EnterUltraDrawing(int battlerNo)
    {
        // battlerNo indexes listLeftRole, matching the index On_ClickIcon sends. The drawing is
        // skipped if the ultra skill or job is missing.
        Skill skill = DataLoad.Instance.GetSkill(_ectypeCommon.listLeftRole[battlerNo].GetUltraId());
        if (skill == null)
        {
            return;
        }
        Job job = DataLoad.Instance.GetJob(_ectypeCommon.listLeftRole[battlerNo].fightInfo.jobId);
        if (job == null)
        {
            return;
        }
        if (null != _battlerSkill)
        {
            _battlerSkill.PlayDrawing(skill, job.UltraDrawing);
            _battlerSkill.OpenZheZhao();
        }
    }

    //退出立绘
    void On_ExitDrawing()
    {
        // Only stops the drawing. ZheZhao is left as it is, unlike On_ExitLihui.
        if (null != _battlerSkill)
        {
            _battlerSkill.StopDrawing();
        }
    }
    //进入奥义
    void On_EnterUltra()
    {
        // Hides HP bars whose role is outside the "Aoyi" layer. Buff icons, damage numbers and
        // flutter words are shown only when inside the layer. Damage numbers and words for roles
        // no longer Valid are hidden.
        if (null != _battlerSkill)
        {
            _battlerSkill.OpenZheZhao();
        }
        int aoyiLayer = LayerMask.NameToLayer("Aoyi");
        foreach (var item in _listHpBars)
        {
            if (null == item) continue;
            if (!item.role.Valid()) continue;
            if (item.role.gameObject.layer != aoyiLayer)
                item.SetActiveEx(false);
        }
        foreach (var item in _listBuffIcons)
        {
            if (null == item) continue;
            if (!item.role.Valid()) continue;
            item.Show(item.role.gameObject.layer == aoyiLayer);
        }
        foreach (var item in _listDamageNum)
        {
            if (null == item) continue;
            if (!item.role.Valid())
            { 
                item.Show(false); 
                continue; 
            }
            item.Show(item.role.gameObject.layer == aoyiLayer);
        }
        foreach (var item in _listBuffWord)
        {
            if (null == item) continue;
            if (!item.role.Valid())
            {
                item.ShowControl(false);
                continue;
            }
            item.ShowControl(item.role.gameObject.layer == aoyiLayer);
        }
        _battlerSkill.ShowSkillTip(false);
    }

    //退出奥义
    void On_ExitUltra()
    {
        // Shows buff icons, numbers and words for every still-valid role. HP bars are not touched
        // here; UpdateDamage re-activates them.
        if (null != _battlerSkill)
        {
            _battlerSkill.CloseZheZhao();
        }
        foreach (var item in _listBuffIcons)
        {
            if (null == item) continue;
            if (!item.role.Valid()) continue;
            item.Show(true);
        }
        foreach (var item in _listDamageNum)
        {
            if (null == item) continue;
            if (!item.role.Valid()) continue;
            item.Show(true);
        }
        foreach (var item in _listBuffWord)
        {
            if (null == item) continue;
            if (!item.role.Valid()) continue;
            item.ShowControl(true);
        }
        _battlerSkill.ShowSkillTip(true);
    }

    //结束战斗
    void On_Over(bool isWin)
    {
        // Hides the skill panel, resumes and hides the timer, and fills the settlement panels'
        // pre-win icons for the left team.
        _battlerSkill.SetActiveEx(false);
        if (null != _BatterTimer)
        {
            _BatterTimer.OnBtnResume();
            _BatterTimer.HideTimeOut();
        }
        if (_ectypetype == EctypeType.Wrestle)
        {
            _BattleSettlementWrestle.InitWrestle(_ectypetype, isWin);
        }
        List<KeyValuePair<int, bool>> winPairList = new List<KeyValuePair<int, bool>>();
        // PvP has no ectype data, so Arena returns here, after Wrestle's panel has been set up.
        if (null == _ectypeCommon) return;
        if(ListHelper.IsNullOrEmpty(_ectypeCommon.listLeftRole)) return;
        for (int i = 0; i < _ectypeCommon.listLeftRole.Count; i++)
        {
            if (_ectypeCommon.listLeftRole[i].fightInfo.roleType == RoleType.Helper)
            {
                continue;
            }
            // Each pair holds fightInfo.id for a retinue and 0 for the leader. The value is true
            // when the role is no longer Valid. Helpers are left out.
            int roleId = _ectypeCommon.listLeftRole[i].fightInfo.roleType != RoleType.Leader 
                            ? _ectypeCommon.listLeftRole[i].fightInfo.id : 0;
            var pairTmp = new KeyValuePair<int, bool>(roleId,!_ectypeCommon.listLeftRole[i].Valid());
            winPairList.Add(pairTmp);
        }
        // The ectype panel gets the icons on any win, and on loss too for Tower, Hard, Normal and
        // Activity. RandomBoss only gets them on a win.
        if (isWin 
            || _ectypetype == EctypeType.Tower 
            || _ectypetype == EctypeType.Hard 
            || _ectypetype == EctypeType.Normal
            || _ectypetype == EctypeType.Activity)
        {
          _BatteSettlementEctype.InitPreWinIcon(winPairList);
        }

        if(_ectypetype == EctypeType.Siege)
        {
            _BatteSettlemenWorldboss.InitPreWinIcon(winPairList);
        }

        if(_ectypetype == EctypeType.Guild)
        {
            _BatteSettlemenGuildEctype.InitPreWinIcon(winPairList);
        }

        if(_ectypetype == EctypeType.Encounter)
        {
            _BatteSettlementEncounter.InitPreWinIcon(winPairList);
        }
        // Team challenges also fill the challenge panel. EctypeID decides this, not the stored
        // type.
        if (ChallengeData.Instance.IsTeamType(EctypeID))
        {
            _BattleSettlementChallenge.InitPreWinIcon(winPairList);
        }
    }

    void On_CompleteChallenge(int starsIndex)
    {
        // starsIndex is passed to the challenge panel unchanged.
        _battleChallenge.OnCompleteChallengeCondition(starsIndex);
    }

    void InitTimerPanel()
    {
        // For these three ectype ids the timer is hidden. The check reads GlobalSet's EctypeId.
        if (GlobalSet.Instance.EctypeId == 51002
            || GlobalSet.Instance.EctypeId == 51003
            || GlobalSet.Instance.EctypeId == 51004)
        {
            _BatterTimer.SetActiveEx(false);
        }
    }

    void InitChallenge(List<PSBattleRole> listRole)
    {
        // Solo challenges bind the panel to the leader found in listRole. Team challenges use the
        // team layout. Any other id leaves the panel hidden.
        if (ChallengeData.Instance.IsSoloType(EctypeID))
        {
            for (int i = 0; i < listRole.Count; i++)
            {
                if (listRole[i].fightInfo.roleType == RoleType.Leader)
                {
                    _battleChallenge.InitSolo(listRole[i],false);
                    _battleChallenge.SetActiveEx(true);
                }
            }
        }
        else if (ChallengeData.Instance.IsTeamType(EctypeID))
        {
            _battleChallenge.InitTeam();
            _battleChallenge.SetActiveEx(true);
        }

    }


    void OnChallengeMasterChangeJob(PSBattleRole battler)
    {
        // In solo challenges a job change rebuilds the panel for the new battler, with true as the
        // second argument instead of the false used at start.
        if (!ChallengeData.Instance.IsSoloType(EctypeID))
        {
            return;
        }
        _battleChallenge.InitSolo(battler,true);
    }

    /// <summary>
    /// Acts only in solo challenges and only for the leader; roles with no fightInfo are ignored.
    /// </summary>
    void OnChallengeMasterEnableAoyi(PSBattleRole role)
    {
        if (!ChallengeData.Instance.IsSoloType(EctypeID))
        {
            return;
        }
        if (null == role)
        {
            return;
        }
        if (null == role.fightInfo)
        {
            return;
        }
        if (role.fightInfo.roleType != RoleType.Leader)
        {
            return;
        }
        if (null != _battleChallenge)
        {
            _battleChallenge.OnMasterEnableAoyi();
        }
    }

    /// <summary>
    /// Same guards as OnChallengeMasterEnableAoyi, then the panel is told Aoyi is off.
    /// </summary>
    void OnChallengeMasterDisableAoyi(PSBattleRole role)
    {
        if (!ChallengeData.Instance.IsSoloType(EctypeID))
        {
            return;
        }
        if (null == role)
        {
            return;
        }
        if (null == role.fightInfo)
        {
            return;
        }
        if (role.fightInfo.roleType != RoleType.Leader)
        {
            return;
        }
        if (null != _battleChallenge)
        {
            _battleChallenge.OnMasterDisableAoyi();
        }
    }

    /// <summary>
    /// Called from DisableIcon. Only solo challenges react.
    /// </summary>
    void OnChallengeDisable()
    {
        if (!ChallengeData.Instance.IsSoloType(EctypeID))
        {
            return;
        }
        _battleChallenge.DisableChallenge();
    }

    /// <summary>
    /// Called from EnableIcon. Only solo challenges react.
    /// </summary>
    void OnChallengeEnable()
    {
        if (!ChallengeData.Instance.IsSoloType(EctypeID))
        {
            return;
        }
        _battleChallenge.EnableChallenge();
    }
    #endregion
    #region private method

    //初始化头像
    void InitRoleIcons(List<PSBattleRole> listRole, EctypeType ectypeType)
    {
        // Fills _listRoleIcons in three passes. Empty or null lists add nothing.
        if (ListHelper.IsNullOrEmpty(listRole))
        {
            return;
        }
        int roleCount = listRole.Count;
        int cellIndex = 0;
        int helperCount = 0;
        for (int i = 0; i < roleCount; i++)
        {
            if (listRole[i].fightInfo.roleType == RoleType.Helper)
            {
                helperCount++;
            }
            // Outside Arena, Wrestle and Raid the leader goes on the master icon, which gets a
            // click handler and is added first. The first pass also counts helpers for the layout
            // below.
            if (listRole[i].fightInfo.roleType == RoleType.Leader
                && ectypeType != EctypeType.Arena
                && ectypeType != EctypeType.Wrestle
                && ectypeType != EctypeType.Raid)
            {
                _MasterIcon.On_ClickIcon += On_ClickIcon;
                _MasterIcon.Init(i, listRole[i]);
                _listRoleIcons.Add(_MasterIcon);
                _MasterIcon.SetActiveEx(true);
            }
        }
        for (int i = 0; i < roleCount; i++)
        {
            if (null == listRole[i]) continue;
            // The second pass clones icons for retinues, and for the leader when it was not given
            // the master icon. Cells go leftwards: cellIndex 0, 1, 2 give x = 0, -150, -300.
            if (listRole[i].fightInfo.roleType != RoleType.Retinue && listRole[i].fightInfo.roleType != RoleType.Leader) continue;
            if (listRole[i].fightInfo.roleType == RoleType.Leader
                && ectypeType != EctypeType.Arena
                && ectypeType != EctypeType.Wrestle
                && ectypeType != EctypeType.Raid) continue;
            UI_BattlerIcon roleIcon = Instantiate(_RetinueIcon) as UI_BattlerIcon;
            roleIcon.transform.parent = _RetinueIcon.transform.parent;
            roleIcon.transform.localScale = Vector3.one;
            roleIcon.transform.localPosition = new Vector3(-cellIndex * RetinueCellWith, 0, 0);
            // Click handlers that open ultra drawings are attached only outside Arena, Wrestle and
            // Raid.
            if (ectypeType != EctypeType.Arena
                && ectypeType != EctypeType.Wrestle
                && ectypeType != EctypeType.Raid)
            {
                roleIcon.On_ClickIcon += On_ClickIcon;
            }
            roleIcon.Init(i, listRole[i]);
            roleIcon.SetActiveEx(true);
            _listRoleIcons.Add(roleIcon);
            cellIndex++;
        }
        cellIndex = 0;
        for (int i = 0; i < roleCount; i++)
        {
            if (null == listRole[i]) continue;
            if (listRole[i].fightInfo.roleType != RoleType.Helper) continue;
            // Helpers are centred vertically, using integer division for helperCount / 2. With 3
            // helpers the offset is 0 and y is 80, 0, -80. With 4 the offset is 0.5 and y is 120,
            // 40, -40, -120.
            float offset = helperCount % 2 != 0 ? 0 : 0.5f;
            UI_BattlerIcon roleIcon = Instantiate(_HelperIcon) as UI_BattlerIcon;
            roleIcon.transform.parent = _HelperIcon.transform.parent;
            roleIcon.transform.localScale = Vector3.one * 0.7f;
            roleIcon.transform.localPosition = new Vector3(0, (helperCount / 2 - cellIndex - offset) * HelperCellHeight, 0);
            roleIcon.Init(i, listRole[i]);
            roleIcon.SetActiveEx(true);
            _listRoleIcons.Add(roleIcon);
            cellIndex++;
        }
    }

    /// <summary>
    /// Shows a side's summed current HP over its summed max HP. For example, 300 of 1200 shows
    /// 0.25.
    /// </summary>
    void UpdataArenaTitleBar(bool isLeft)
    {
        if (isLeft)
        {
            _battleArena.UpDataBlood(isLeft, (float)_arenaConmon.GetLeftAllCurHp() / (float)_arenaConmon.GetLeftAllMaxHp());
        }
        else
        {
            _battleArena.UpDataBlood(isLeft, (float)_arenaConmon.GetRightAllCurHp() / (float)_arenaConmon.GetRightAllMaxHp());
        }
    }

    //点击可用状态
    void EnableIcon()
    {
        // Makes every icon clickable, skipping null slots, then re-enables the solo challenge
        // panel.
        for (int i = 0; i < _listRoleIcons.Count; i++)
        {
            if (null == _listRoleIcons[i])
            {
                continue;
            }
            _listRoleIcons[i].EnableIcon();
        }
        OnChallengeEnable();
    }
    //点击禁用状态
    void DisableIcon()
    {
        // Disables every icon, skipping null slots, then disables the solo challenge panel.
        for (int i = 0; i < _listRoleIcons.Count; i++)
        {
            if (null == _listRoleIcons[i])
            {
                continue;
            }
            _listRoleIcons[i].DisableIcon();
        }
        OnChallengeDisable();
    }
    #endregion

    #region 结算面板相关
    /// <summary>
    /// Hides the guide. With no character property info, or an empty list, it loads LoginScene;
    /// otherwise it loads the main city.
    /// </summary>
    void OnMsgClientInit( clientmsg.ClientInit msg )
    {
        GuideAgent.Instance.Hide();
        if ( msg.allinfo.charallproinfo == null || msg.allinfo.charallproinfo.all_pro_info.Count == 0 )
        {
            SceneCommon.Instance.LoadScene( "LoginScene" );
        }
        else
        {
            SceneCommon.Instance.LoadMainCity();
        }
    }
    /// <summary>
    /// Stops music and fills the arena settlement with the arena retinue and the server result.
    /// </summary>
    void OnMsgPVPFightEndRes(clientmsg.msgPVPFightEndRes msg)
    {
        PSMusicManager.Instance.Stop();
        _BatterSettlementArena.SetActiveEx(true);
        _BatterSettlementArena.InitArena(EctypeType.Arena, PlayerData.Instance.ArenaRetinue(), msg);	
    }
    /// <summary>
    /// Only Normal, Hard, RandomBoss and Activity use the ectype panel here, and Challenge uses its
    /// own. Other types ignore this message.
    /// </summary>
    void OnMsgFightEndRes(clientmsg.msgFightEndRes msg)
    {
        PSMusicManager.Instance.Stop();
        if (_ectypetype == EctypeType.Normal 
            || _ectypetype == EctypeType.Hard
            || _ectypetype == EctypeType.RandomBoss
            || _ectypetype == EctypeType.Activity)
        {
            _BatteSettlementEctype.SetActiveEx(true);
            _BatteSettlementEctype.InitEctype(_ectypetype, msg.win, PlayerData.Instance.EctypeRetinue(), msg); 
		}
        else if(_ectypetype==EctypeType.Challenge)
        {
            _BattleSettlementChallenge.SetActiveEx(true);
            _BattleSettlementChallenge.Init(_ectypetype , msg.win , PlayerData.Instance.EctypeRetinue() , msg);
        }
    }
    void OnMsgSecretShopNotyfy(clientmsg.msgSecretShopNotyfy msg)
    {
        // Adds the shop button to the ectype settlement panel when the server sends this notice.
        _BatteSettlementEctype.ShowShopBtn();
    }


    void OnMsgTowerFightEndRes(clientmsg.msgTowerFightEndRes msg)
    {
        PSMusicManager.Instance.Stop();
        // On a win, adds one to fight times, sets the current floor, and raises the best floor
        // only if exceeded. For example, best 10 and layer 12 give best 12.
        if (msg.win)
        {
            TowerData.Instance.TowerFightTimes++;
            TowerData.Instance.TowerCurFloor = (int)msg.curr_layer;
            if (TowerData.Instance.TowerHistoryMaxFloor <msg.curr_layer)
            {
                TowerData.Instance.TowerHistoryMaxFloor = (int)msg.curr_layer;
            }
        }
        _BatteSettlementEctype.SetActiveEx(true);
        _BatteSettlementEctype.InitTower(_ectypetype, msg.win, PlayerData.Instance.EctypeRetinue(), msg);
    }

    void OnMsgWorldBossFightEndRes(clientmsg.msgWorldBossFightEndRes msg)
    {
        _BatteSettlemenWorldboss.SetActiveEx(true);
        // A negative remaining Siege count is raised to 0 before the panel reads it.
        if (SiegeData.Instance.SiegeLeftTimes < 0)
        {
            SiegeData.Instance.SiegeLeftTimes = 0;
        }
        _BatteSettlemenWorldboss.InitSiege(EctypeType.Siege, PlayerData.Instance.EctypeRetinue(), msg);
    }

    void OnMsgGuildNestFightEndRes(clientmsg.msgGuildNestFightEndRes msg)
    {
         // Shows the guild settlement and fills it from the guild nest result.
         _BatteSettlemenGuildEctype.SetActiveEx(true);
        _BatteSettlemenGuildEctype.InitGuildEctype(EctypeType.Guild, PlayerData.Instance.EctypeRetinue(), msg);
    }

    void OnMsgEncounterFightEndRes(clientmsg.msgAckEngagementFightEnd msg)
    {
        // A null message is ignored. Encounter data is then cleared using the win flag before the
        // panel is filled.
        if(msg == null )
        {
            return;
        }
        if (null != _BatteSettlementEncounter)
        {
            _BatteSettlementEncounter.SetActiveEx(true);
        }
        EncounterData.Instance.ClearData(msg.win);
        _BatteSettlementEncounter.Init(msg);
    }

    public void OnClientRaidFightEndRes(JobLocationType jobLocationType)
    {
        // Records the client's end and job location. If the server results have already arrived,
        // this second event builds the raid settlement.
        _isClientRaidFightEnd = true;
        _jobLocationType = jobLocationType;
        if (_isMsgRaidFightEnd)
        {
            RaidFightEnd();
        }
    }

    public void OnMsgRaidFightEndRes(List<clientmsg.SingleGuildBossFightResult> listPlayerResult)
    {
        // Stores the results. If the client end has already happened, this second event builds the
        // raid settlement.
        _isMsgRaidFightEnd = true;
        _listPlayerResult = listPlayerResult;
        if (_isClientRaidFightEnd)
        {
            RaidFightEnd();
        }
    }

    void RaidFightEnd()
    {
        // totalDamage sums every player's harm. For the local player it takes dkp, plus harm for
        // Physical or Magic, cure for Cure, or hurt for Defend; other locations keep 0. For
        // example, harms 500 and 300 give 800, and a local Cure player with cure 200 gets 200.
        int dkp = 0, totalDamage = 0, damage = 0;
        foreach (var player in _listPlayerResult)
        {
            totalDamage += (int)player.harm;
            if (player.user_id == PlayerData.Instance.RoleID)
            {
                dkp = (int)player.dkp;
                if (_jobLocationType == JobLocationType.Physical || _jobLocationType == JobLocationType.Magic)
                {
                    damage = (int)player.harm;
                }
                else if (_jobLocationType == JobLocationType.Cure)
                {
                    damage = (int)player.cure;
                }
                else if (_jobLocationType == JobLocationType.Defend)
                {
                    damage = (int)player.hurt;
                }
            }
        }
        List<int> listSelect = new List<int>();
        // Selects every left role by index, 0 to Count - 1, for the raid settlement.
        for (int i = 0; i < _ectypeCommon.listLeftRole.Count; i++)
        {
            listSelect.Add(i);
        }
        _BatteSettlemenGuildEctype.SetActiveEx(true);
        _BatteSettlemenGuildEctype.InitRaidEctype(EctypeType.Raid, listSelect, dkp, totalDamage, _jobLocationType, damage);
        _BatteSettlemenGuildEctype.InitRaidOtherDKP(_listPlayerResult);
    }
    #endregion
}
