/*
 * Declares the per-instance state of a battle combatant, which is a pausable and comparable
 * object. The state covers tuning constants, scene and skeleton references, and skill timing. It
 * also covers the states of a generic finite state machine, knockback physics values, learned
 * skills, buffs, revive data and a large set of events that other code can subscribe to. This
 * declaration holds only fields, constants and events, so all behaviour lives in other parts of
 * the partial class. Collections and singleton references are created by field initializers, which
 * run before any constructor body.
 */
using System;
using System.Collections.Generic;
using LumenWorks.Framework.IO.Csv;
using UnityEngine;

public partial class PSBattleRole : PauseObject, IComparable
{
    /// <summary>
    /// At 120,000,000 this stays far below int.MaxValue (2,147,483,647), so it fits the int fields
    /// used for health.
    /// </summary>
    protected const int ROLE_MAX_HP = 120000000;
    protected const float ROLE_MOVE_SPEED = 4.0f;

    private const float SHOW_TEXT_INTERVAL = 0.2f;
    private const int ROLE_MAX_MASS = 100000;
    /// <summary>
    /// Declared as an int, so any arithmetic with a float speed or time is promoted to float in C#.
    /// The negative sign gives a downward pull along the y axis.
    /// </summary>
    private const int GRAVITY_ACCELERATION = -10;
    private const float FRICTION_COEFFICIENT = 0.8f;
    /// <summary>
    /// The left and right variants pair with _isLeftRole, so each side of a fight can be given its
    /// own casting asset name.
    /// </summary>
    private const string CASTSKILL_LEFT = "CastSkill";
    private const string CASTSKILL_RIGHT = "CastSkill_monster";
    private const string CASTSKILL_ULTRA = "CastSkill_aoyi";
    private const string CASTSKILL_ULTRA_STATE = "aoyizhuangtai";
    private const string RUN_EFFECT = "monster_jiaodimaoyan";
    private const string SHADOW_PROJECTOR = "ShadowProjector";
    private const string SHADOW_QUAD = "ShadowQuad";
    private const string BREAK_EFFECT = "TX_common_daduan";
    private const string CLEARE_EFFECT = "TX_common_jinghua";

    /// <summary>
    /// Starting at string.Empty instead of null means string calls on these names do not throw
    /// before any configuration is loaded.
    /// </summary>
    private string _showName = string.Empty; //后台配置显示的名字

    private string _decharation = string.Empty;
    protected string _modelName = string.Empty;

    /// <summary>
    /// These are captured once per role at construction, so every role holds a reference to the
    /// same shared singleton instance.
    /// </summary>
    protected PSEctypeCommon _ectypeCommon = CsharpSingleton<PSEctypeCommon>.Instance;
    protected PSArenaCommon _arenaCommon = CsharpSingleton<PSArenaCommon>.Instance;

    /// <summary>
    /// The default mass is 100, and ROLE_MAX_MASS above provides a far larger constant of 100,000.
    /// </summary>
    protected int _mass = 100;

    private List<FightShowText> _listFightShowText = new List<FightShowText>(); //此对象上所有需显示的字体集
    /// <summary>
    /// Created eagerly, like the other collections here, so a new role always starts with empty,
    /// non-null lists and dictionaries.
    /// </summary>
    private List<PSBattleRole> _listJustNowSummonRole = new List<PSBattleRole>();

    protected UnityEngine.Transform _mTrans;
    private UnityEngine.GameObject _model;
    protected PSRoleAnim _roleAnim;
    protected Transform _footPoint;
    protected Transform _beHitPoint;
    protected Transform _bottomPoint;
    protected Transform _bip01FootstepsPoint;
    protected UnityEngine.Vector3 _footToCenterOffset;
    protected UnityEngine.Vector3 _beHitToCenterOffset;
    private PSBattleCamera _battleCamera;
    private PSBattleRole _lookAtRole;
    protected PSWayLine _wayLine;
    protected PSMapInfo _mapInfo;
    protected PSToolCurve _toolCurve;
    protected int _curSkillId; //释放的技能Id

    protected int _bornSkillId;
    protected int _woundValueSkillId;
    protected int _woundPercentSkillId;
    private Skill _curSkill;//当前技能
    private FightSkill _curFightSkill;
    /// <summary>
    /// Two independent generators are kept, so drawing numbers from one does not shift the sequence
    /// produced by the other.
    /// </summary>
    protected System.Random _random = new System.Random();
    protected System.Random _random1 = new System.Random();
    private bool _enableMoveToBack;
    protected Vector3 _attackPos;//攻击目标点
    protected float _baseAttackDist; //英雄基础攻击距离
    protected float _fightAttackDist; //英雄当前攻击距离
    protected float _beHitRatio; //受击比

    #region 技能运行描述
    private float _animSpeed;
    private float _preAttackDuration; //攻击前摇时间长度

    private float _preAttackAnimLength;
    private float _preAttackStartTimePoint; //攻击前摇触发时间点
    private AnimationCurve _preAttackCurve;
    private float _attackDuration; //攻击出招时间长度
    private float _attackStartTime; //攻击时间点
    private LoopActTime _attackActTime; //攻击出招循环动作时间
    private int _attackActLoopNum; //攻击出招循环动作次数
    /// <summary>
    /// This pairs with _attackActLoopNum, the total loop count; the existing note describes this
    /// field as the number of plays still left, so it presumably counts down from that total.
    /// </summary>
    private int _curAttackActLoopCount; //攻击出招动作播放剩余次数
    private float _attackActLoopSpeed; //攻击出招循环播放速度
    private float _attackAnimLoopDuration;//攻击出招循环播放持续时间
    #endregion

    #region 技能处理描述
    /// <summary>
    /// These flags have no default initializer, so all of them start false, and the numeric fields
    /// in this region start at zero.
    /// </summary>
    protected bool _isDie;
    private bool _isHideRole;
    private bool _isHideModel;
    protected bool _isArrive;
    private bool _isBattling;
    protected bool _isBorning;
    protected bool _isBornSkill;
    protected bool _isUltraSkill;
    private bool _isRandomUltra;
    private bool _isEnterBattleScene;
    private bool _isFinishPreAttack;
    private bool _isFlee;
    private bool _isOpenUltra;
    private bool _canUseUltra;
    private bool _isFullUltra;
    private bool _isOpenForceAi;
    private float _dieDuration;
    private float _dieStartTime;
    private bool _isAllDisappear;
    private UnityEngine.Shader _initShader;
    private UnityEngine.Shader _colorShader;
    private UnityEngine.Renderer[] _renderers;
    protected bool _isPVP;
    protected bool _isLeftRole;
    protected bool _isOpenHalo;
    /// <summary>
    /// This is unsigned and 64-bit, so it cannot hold a negative value.
    /// </summary>
    private ulong _upTime;
    protected UpdateType _updateType;
    protected int _posId;
    protected int _roleId;
    protected int _groupId;
    protected int _fightId;
    protected int _shapeId;
    protected int _checkMaxBasePower;
    protected float _finalDamageRatio;
    protected JobLocationType _jobLocationType;
    protected LoadRoleDataFromType _loadRoleDataFromType;
    #endregion

    #region 技能冷却描述
    private bool _isPauseCD;
    private float _cdTimePoint;
    private float _pauseCDTimePoint;
    #endregion

    #region 技能动画描述
    private string _preAttackAnimName;
    private string _attackAnimName;
    private bool _isLockAnim;
    #endregion

    #region  状态机实现
    /// <summary>
    /// Each _fsm state below is a separate handle from the same FSM&lt;State&gt; type, and _state
    /// holds the current State value.
    /// </summary>
    protected FSM<State> _fsm;

    protected FSM<State>.FSMState _fsmNone;
    protected FSM<State>.FSMState _fsmIdle;
    protected FSM<State>.FSMState _fsmRun;
    protected FSM<State>.FSMState _fsmTryAttack;
    protected FSM<State>.FSMState _fsmPreAttack;
    protected FSM<State>.FSMState _fsmAttack;
    protected FSM<State>.FSMState _fsmDrawing;
    protected FSM<State>.FSMState _fsmCharge;
    protected FSM<State>.FSMState _fsmFloating;
    protected FSM<State>.FSMState _fsmBeHit;
    protected FSM<State>.FSMState _fsmDeath;
    protected FSM<State>.FSMState _fsmWin;
    protected FSM<State>.FSMState _fsmWait;
    protected FSM<State>.FSMState _fsmTeamRun;
    protected FSM<State>.FSMState _fsmWaitRevive;
    #endregion

    #region 仅在冲锋状态需要的变量
    /// <summary>
    /// This is state for the charge phase only. It keeps a start time, a fixed-time start point, a
    /// duration and the targeted role, and it is meaningless outside that phase.
    /// </summary>
    private float _chargeStartTimePoint;
    private float _chargeStartFixedTimePoint;
    private float _chargeDuration;
    private PSBattleRole _chargeTargetRole;
    #endregion

    #region 击飞相关
    /// <summary>
    /// Separate flags and start times let flying and being pushed back be tracked independently.
    /// Each has its own speed and acceleration pair, and each has its own integer parameter list,
    /// _listFlewPara and _listBackedPara.
    /// </summary>
    private bool _isFlew;
    private bool _isBacked;
    private float _flewStartFixedTimePoint;
    private float _backedStartFixedTimePoint;
    /// <summary>
    /// Height is kept twice, once as a logic value and once as a behaviour value, which matches how
    /// position is split into _logicPos and the transform.
    /// </summary>
    protected float _logicHeight;
    protected float _behaveHeight;
    protected float _flewInitTimePoint;
    protected float _flewInitSpeed;
    protected float _flewInitHeight;
    protected float _flewCurSpeed;
    protected float _flewAcceleration;
    protected float _backedSpeed;
    protected float _backedAcceleration;
    private int _beDamageId;
    private List<int> _listFlewPara = new List<int>();
    private List<int> _listBackedPara = new List<int>();

    #endregion

    #region 守护者相关
    /// <summary>
    /// Starts at 1, not 0, unlike the other counters declared here.
    /// </summary>
    private int _guardCount = 1;

    #endregion

    #region 状态描述
    protected Vector3 _logicPos;
    private bool _isLockState;
    protected State _state;
    /// <summary>
    /// Keyed by an int, which lines up with the _shapeId field. This lets animation controllers be
    /// stored per shape alongside the child transforms in _listShapeChild.
    /// </summary>
    private Dictionary<int, PSRoleAnim> _dicShapeAnim = new Dictionary<int, PSRoleAnim>();
    private List<Transform> _listShapeChild = new List<Transform>();
    /// <summary>
    /// Allocated with the role, so fight info is non-null from construction onward.
    /// </summary>
    protected FightCommInfo _fightInfo = new FightCommInfo();
    #endregion

    #region 技能相关的核心数据
    protected List<int> _listStartSkillId = new List<int>();
    protected List<int> _listUltraSkillId = new List<int>();
    protected List<int> _listRandomSkillId = new List<int>();
    protected List<int> _listForceAiSkillId = new List<int>();
    protected List<int> _listNormalAiSkillId = new List<int>();

    protected List<FightSkill> _listFightSkill = new List<FightSkill>(); //英雄学会的所有战斗技能
    protected Dictionary<int, int> _dicRandomSkillInfo = new Dictionary<int, int>(); //key:1、2、3 ,value：1~8任意技能
    protected Dictionary<int, SkillInfo> _dicAllSkillInfo = new Dictionary<int, SkillInfo>(); //key:技能1~8，value:skillinfo
    protected Dictionary<int, AiSkillInfo> _dicAiSkillInfo = new Dictionary<int, AiSkillInfo>(); //key:matrixId（1~33个），value：技能信息
    protected Dictionary<ChainType, FightChain> _dicFightChain = new Dictionary<ChainType, FightChain>(); //key:ChainType，value:Chain已伤害信息
    protected Dictionary<BuffType, List<FightBuff>> _dicFightBuff = new Dictionary<BuffType, List<FightBuff>>(); //key：BuffType，value：List<FightBuff>，ModifyType相同，但FightBuffType和Id不一样，需要添加两个CurBuffValue，I类型和p类型分别计算
    /// <summary>
    /// Has the same key and value types as _dicFightBuff, so buffs kept here can be merged into it
    /// type by type.
    /// </summary>
    protected Dictionary<BuffType, List<FightBuff>> _dicAddFightBuff = new Dictionary<BuffType, List<FightBuff>>();
    /// <summary>
    /// These fields are public and separate, so base and fight values can differ while the fight is
    /// running.
    /// </summary>
    public HeroAttribute baseAttribute = new HeroAttribute();
    public HeroAttribute fightAttribute = new HeroAttribute();
    #endregion

    #region 事件

    /// <summary>
    /// Field-like events are null until something subscribes, so raising any of them needs a null
    /// check or the null-conditional Invoke.
    /// </summary>
    public event VoidHandler On_PauseUnUltra;
    public event VoidHandler On_ResumeUnUltra;
    public event RoleHandler On_EnterBossUltimate;
    public event RoleHandler On_ExitBossUltimate;
    public event RoleHandler On_Die;
    public event RoleHandler On_Died;
    public event RoleHandler On_Vanish;
    public event RoleHandler On_SummonDie;
    public event RoleHandler On_WillDie;
    public event IntHandler On_EnterPreAttack;
    public event IntHandler On_BreakPreAttack;
    public event UIHpHandler On_UIShowHp;
    public event IntHandler On_UIShowMp;
    public event IntHandler On_BeDamage;
    public event IntHandler On_ExportDamage;
    public event RoleHandler On_EnableUseUltra;
    public event RoleHandler On_DisableUseUltra;
    public event RoleHandler On_AutoUseUltra;
    public event RoleIntHandler On_EnableChangeJob;
    public event RoleIntHandler On_DisableChangeJob;
    public event RoleHandler On_MpChange;
    public event VoidHandler On_EnterRun;
    public event VoidHandler On_ExitRun;
    public event VoidHandler On_Flee;
    public event RoleHandler On_Summon;
    public event RoleIntHandler On_Switch;
    public event IntHandler On_EnterSkill;
    public event IntHandler On_ExitSkill;
    public event ShowTextHandler On_EnterShowText;
    public event IntHandler On_ExitShowText;
    public event StringHandler On_EnterShowName;
    public event VoidHandler On_ExitShowName;
    public event StringHandler On_CastSpeak;
    public event StringHandler On_RoleSpeak;
    public event StringHandler On_PlaySound;
    public event VoiceHandler On_PlayVoice;
    public event EffectHandler On_PlayLifeEffect;
    public event EffectHandler On_PlayUnLifeEffect;
    public event EffectHandler On_StopUnLifeEffect;
    public event EffectHandler On_PlayActEffect;
    public event EffectHandler On_StopActEffect;
    public event EffectHandler On_PlayBeHitEffect;
    public event EffectHandler On_StopBeHitEffect;
    public event SkillEffectHandler On_PlaySkillEffect;
    public event SkillEffectHandler On_StopSkillEffect;
    public event StatusEffectHandler On_PlayStatusEffect;
    public event StatusEffectHandler On_StopStatusEffect;
    #endregion

    #region 技能挂载动作名称
    private string _normalSkillAttachEffectName;
    protected string _shadowEffectName;
    protected string _auraEffectName;
    private string _reviveEffectName = string.Empty;
    #endregion

    #region 数据
    /// <summary>
    /// Starts as the identity rotation, meaning no rotation until a value is assigned.
    /// </summary>
    protected Quaternion _logicQua = Quaternion.identity;
    /// <summary>
    /// Holds three entries, all true, and each role gets its own array, so changes made on one role
    /// do not affect another.
    /// </summary>
    private bool[] _isForceOpens = { true, true, true };
    private bool _isForceSkill;
    private int _reviveHp;
    private int _forceSkillId;
    private int _totalReviveNum;
    private List<InvokeHander> _listAttackShakeMethod = new List<InvokeHander>();
    private List<InvokeHander> _listEnterTeleportMethod = new List<InvokeHander>();
    /// <summary>
    /// Keyed by an int. The existing note says it tracks hate for players' pets, and a new role
    /// starts with no entries.
    /// </summary>
    private Dictionary<int, HateInfo> _dicHateInfo = new Dictionary<int, HateInfo>(); //玩家宠物仇恨列表
    #endregion
}
