/*
 * Runs one dungeon battle from entry to settlement. Start prepares both sides, subscribes to role
 * events and enters the Run state. FixedUpdate then ticks a state machine with Run, Fighting and
 * End states, while Update applies time-scale curves and siege relocation. Run marches the left
 * team into formation and schedules the session start, and Fighting is entered through
 * ChangeStateFighting. A cleared monster group closes the session so EndFighting can show the next
 * group or end in a win. Ultimate and job-switch cut-ins pause the battle and shift render layers,
 * and End sends a result message chosen by dungeon type.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using clientmsg;

/** 副本控制器*/
public class PSEctypeControl : PSBattleControl
{
    /// <summary>
    /// Delegate shapes for the public events below; every raise in this class checks the event for
    /// null first.
    /// </summary>
    public delegate void BlackScreenHandler(bool isAlpha, string content);

    public delegate void SessionHandler(int sessionId);

    public delegate void DrawingHandler(int battlerNo);

    public delegate void TalkHandler(int index);

    public delegate void IntHandler(int value);

    /**
     * 副本状态
     */
    public enum State
    {
        /// <summary>
        /// None is the field's default before Start runs. InitFSM registers handlers only for
        /// Fighting, Run and End, and every ChangeState call in this class passes one of those
        /// three.
        /// </summary>
        None,
        Fighting,
        Run,
        End,
    }

    /// <summary>
    /// Shared battle data assigned in Awake. Role lists, the way line, fight statistics, the time
    /// limit and the auto-battle flag are all read from it.
    /// </summary>
    private PSEctypeCommon _ectypeCommon;
    private PSEctypeControl.State _state;
    /// <summary>
    /// Bench of alternate left leaders taken from _ectypeCommon. ChangeJob swaps a bench entry with
    /// the active leader in _listLeftRole, so after a swap this slot holds the leader that left the
    /// field.
    /// </summary>
    private List<PSBattleLeader> _listLeftLeader;
    /// <summary>
    /// Standby defenders. On_DefenderSwitch swaps one of them with the defender in _listRightRole
    /// that cast a Switch skill, and the replaced defender is stored back here.
    /// </summary>
    private List<PSBattleDefender> _listRightSwitch;
    private EctypeType _ectypeType;
    private int _ectypeId;
    /// <summary>
    /// Monster group being fought, 1 until InitGroudId picks the lowest group from 1 to 3 that has
    /// a right role. On_DefenderDie advances it with a post-increment when a group is cleared, so
    /// during the session-end wait it already names the next group.
    /// </summary>
    private int _curGroupId = 1;
    private bool _isWin;
    private bool _isEnd;
    private bool _isBattle;
    /// <summary>
    /// Latch so UpdateEndFighting raises On_ExitSession once per session; EnterRun clears it for
    /// the next group.
    /// </summary>
    private bool _isEndFighted;
    /// <summary>
    /// True from ExitSession until the next EnterSession. Summon-death handlers ignore events while
    /// it is set, and UpdateEndFighting only counts time while it is set.
    /// </summary>
    private bool _isEndSession;
    /// <summary>
    /// Set in EnterRun to leaderTime minus longestTime and used by ChangeStateFighting as the delay
    /// before the right formation is refreshed.
    /// </summary>
    private float _refreshRightDelay;
    /// <summary>
    /// Time accumulated from UnUltraTime.deltaTime since ExitSession; compared against the min and
    /// max end-session times in UpdateEndFighting.
    /// </summary>
    private float _endSessionExpendTime;
    /// <summary>
    /// One flag per left slot while that role's ultimate cut-in is showing. Allocated with 10
    /// entries in Awake, so slots 10 and above are never tracked.
    /// </summary>
    private bool[] _isLeftDrawingStates;
    /// <summary>
    /// Indexed [groupId, posId] and allocated as 4 by 11 in Awake, so boss ultimates only work for
    /// group ids 0 to 3 and position ids 0 to 10.
    /// </summary>
    private bool[,] _isRightUltimateStates;
    /// <summary>
    /// Makes the first EnterFighting do one-off setup (halo, AI reset, start skills, challenge
    /// timers) that later groups skip.
    /// </summary>
    private bool _isFirstEnterFight = true;
    /// <summary>
    /// The three cached result messages are kept so OnNetTimeout can resend the one whose response
    /// timed out.
    /// </summary>
    private msgFightEnd msgFightEnd;
    private msgGuildNestFightEnd msgGuildNestFightEnd;
    private msgWorldBossFightEnd msgWorldBossFightEnd;

    // 攻城战计数
    private int _siegeCount = 1;

    // 挑战任务成就
    private List<int> _listChallengeType = new List<int>();

    /// <summary>
    /// Keyed by challenge index 1 to 3, matching _listChallengeType position i as index i + 1. For
    /// timed challenge types list[0] is the delay in thousandths of a second and list[1] the
    /// threshold; for end-of-battle types list[0] is the threshold.
    /// </summary>
    private Dictionary<int, List<int>> _dicChallengeCondition = new Dictionary<int, List<int>>();

    // 状态机
    private FSM<PSEctypeControl.State> _fsm;
    /// <summary>
    /// State objects are kept in fields so DestroyFSM can unregister and drop them.
    /// </summary>
    private FSM<PSEctypeControl.State>.FSMState _fsmFighting;
    private FSM<PSEctypeControl.State>.FSMState _fsmRun;
    private FSM<PSEctypeControl.State>.FSMState _fsmEnd;

    /** 打开黑屏时回调*/
    public event BlackScreenHandler On_OpenBlackScreen;

    /** 关闭黑屏时回调*/
    public event VoidHandler On_CloseBlackScreen;

    /** 进入副本时回调*/
    public event VoidHandler On_EnterEctype;

    /** 进入换职绘画时回调*/
    public event DrawingHandler On_EnterSwitchJobDrawing;

    /** 进入必杀绘画时回调*/
    public event DrawingHandler On_EnterUltraDrawing;

    /** 退场绘画时回调*/
    public event VoidHandler On_ExitDrawing;

    /** 初始化boss血条时回调*/
    public event SessionHandler On_InitBossBar;

    /** 进入会话时回调*/
    public event SessionHandler On_EnterSession;

    /** 退出会话时回调*/
    public event SessionHandler On_ExitSession;

    /** 进入战斗时回调*/
    public event SessionHandler On_EnterFighting;

    /** 战斗对话时回调*/
    public event TalkHandler On_BattleTalk;

    /** 完成挑战时回调*/
    public event IntHandler On_CompleteChallenge;

    #region 属性
    /** 副本id*/
    public int ectypeId
    {
        set { _ectypeId = value; }
        get { return _ectypeId; }
    }

    /** 组号*/
    public int groupId
    {
        // Writes the same field that InitGroudId sets in Start and On_DefenderDie advances, so a
        // value set before Start is replaced whenever InitGroudId finds a group.
        set { _curGroupId = value; }
        get { return _curGroupId; }
    }

    /** 是否在战斗状态*/
    public bool isBattle
    {
        // Set true by AttackNextDefender and false when Fighting is exited or Run is entered;
        // On_BattlerDie only re-forms the teams while it is true.
        get { return _isBattle; }
    }

    /** 副本状态*/
    public PSEctypeControl.State state
    {
        get { return _state; }
    }

    #endregion

    #region 方法

    /** 进入终极技绘画*/
    public void EnterUltraDrawing(int battlerNo)
    {
        // Out-of-range numbers, null or non-battler roles and roles not in battle all return
        // before any pause or flag change.
        if (battlerNo < 0 ||
            battlerNo >= _listLeftRole.Count)
        {
            return;
        }
        PSBattleBattler battlerRole = _listLeftRole[battlerNo] as PSBattleBattler;
        if (null == battlerRole)
        {
            return;
        }
        if (!battlerRole.isBattling)
        {
            return;
        }

        // In ectype 51002 each cut-in also ends the guide step named for that battler slot in
        // EndGuide.
        if (_ectypeId == 51002)
        {
            EndGuide(battlerNo);
        }

        // With cut-ins turned off the role still enters the drawing state but is exited at once,
        // so there is no pause, no 0.8 s wait and no On_EnterUltraDrawing.
        if (!PSBattleSetting.openUltraDrawing)
        {
            battlerRole.EnterDrawingState();
            ExitUltraDrawing(battlerNo);
            return;
        }

        // Slots past the 10-entry flag array still enter the drawing state but are not counted
        // when deciding whether another cut-in is running.
        if (battlerNo < _isLeftDrawingStates.Length)
        {
            _isLeftDrawingStates[battlerNo] = true;
        }
        battlerRole.EnterDrawingState();
        // Scans every other slot so overlapping cut-ins from several battlers share one pause.
        bool isExistOtherDrawing = false;
        for (int i = 0; i < _isLeftDrawingStates.Length; i++)
        {
            if (i == battlerNo)
            {
                continue;
            }
            if (_isLeftDrawingStates[i])
            {
                isExistOtherDrawing = true;
                break;
            }
        }
        // Only the first concurrent cut-in pauses the battle; later ones call ChangeTimeScale with
        // the current game speed instead of pausing again.
        if (!isExistOtherDrawing)
        {
            PauseController.PauseBattle();
        }
        else
        {
            PauseController.ChangeTimeScale(PauseController.gameSpeed);
        }
        // The coroutine waits 0.8 s and then calls ExitUltraDrawing for this same slot.
        StartCoroutine(IWaitUltraDrawing(battlerNo));
        if (On_EnterUltraDrawing != null)
        {
            On_EnterUltraDrawing(battlerNo);
        }

    }

    /** 进入换职绘画*/
    public void EnterSwitchJobDrawing(int index)
    {
        // Always pauses. ChangeJob itself runs 0.8 s later from ExitSwitchJobDrawing, so the swap
        // happens while the battle is still paused.
        PauseController.PauseBattle();
        StartCoroutine(IWaitSwitchJobDrawing(index));
        if (On_EnterSwitchJobDrawing != null)
        {
            On_EnterSwitchJobDrawing(index);
        }
    }

    /** 尝试执行换职*/
    public void ChangeJob(int index)
    {
        // Guards the bench index, a null bench entry, a missing current leader and a
        // current-leader index outside _listLeftRole; any failure leaves both lists untouched.
        if (index < 0 ||
            index >= _listLeftLeader.Count)
        {
            return;
        }
        PSBattleLeader newLeftLeader = _listLeftLeader[index];
        if (null == newLeftLeader)
        {
            return;
        }
        PSBattleRole oldLeftLeader = _ectypeCommon.GetLeftLeader();
        if (null == oldLeftLeader)
        {
            return;
        }
        int oldLeftLeaderIndex = _ectypeCommon.GetLeftLeaderIndex();
        if (oldLeftLeaderIndex < 0 || oldLeftLeaderIndex >= _listLeftRole.Count)
        {
            return;
        }

        // 保持旧主角的属性数据
        Vector3 oldRolePos = oldLeftLeader.rolePos;
        // Position, attack point and HP ratio are read before the old leader is deactivated
        // because the new leader inherits all three.
        Vector3 oldAttackPos = oldLeftLeader.attackPos;
        float oldHpRatio = oldLeftLeader.curHpRatio;
        // 移除本机的显示
        oldLeftLeader.CloseHalo();
        oldLeftLeader.DeleteAllBuff();
        oldLeftLeader.ResumeUnUltra();
        oldLeftLeader.CancelGameInvoke();
        oldLeftLeader.CancelInvoke();
        oldLeftLeader.StopAllCoroutines();
        oldLeftLeader.gameObject.SetActive(false);
        // Read after deactivation but before the swap; it is half of the walk offset computed
        // below.
        float oldBaseAttackDist = oldLeftLeader.baseAttackDist;
        // 列表内替换
        _listLeftRole[oldLeftLeaderIndex] = newLeftLeader;
        _listLeftLeader[index] = oldLeftLeader as PSBattleLeader;

        // 初始化新的主角
        newLeftLeader.rolePos = oldRolePos;
        // Activation must come before EnterBattleScene and the battle-state calls so the new
        // leader's scripts run on an active object.
        newLeftLeader.gameObject.SetActive(true);
        newLeftLeader.EnterBattleScene();
        newLeftLeader.EnterBattleState();
        newLeftLeader.OpenHalo();
        newLeftLeader.InitAttackCD();
        // The new leader targets the right role chosen by GetMinRightRole, the same target the
        // rest of the team uses.
        newLeftLeader.SetLookAtRole(GetMinRightRole());
        newLeftLeader.StartBornSkill(oldAttackPos);
        // HP keeps the old ratio, not the old value: a leader at 0.5 ratio swapped for one with
        // maxHp 3000 starts at curHp 1500.
        newLeftLeader.curHp = (int)(oldHpRatio * newLeftLeader.maxHp);
        // Copies the new curHp into entry 102 of fightAttribute so that entry matches the value
        // just set.
        newLeftLeader.fightAttribute[102].actualValue = (float)newLeftLeader.curHp;

        // 转职走位偏移
        float newBaseAttackDist = newLeftLeader.baseAttackDist;
        // A shorter-ranged newcomer is pushed forward: old base distance 3.0 and new 1.5 give
        // offset 1.5 along the way-line direction, and a longer-ranged newcomer gets a negative
        // offset and moves back.
        float offsetDist = oldBaseAttackDist - newBaseAttackDist;
        if (_ectypeId == 51002 &&
            offsetDist > 0) // 新手关特殊处理
        {
            // Only in ectype 51002, and only for a forward push, the offset grows by twice
            // ectypeMinVerticalDist.
            offsetDist += 2 * PSBattleSetting.ectypeMinVerticalDist;
        }
        // Direction is taken at the old leader's position, which the new leader has just copied,
        // so both move along the same stretch of the way line.
        Vector3 direction = _ectypeCommon.wayLine.GetDirection(oldLeftLeader.rolePos);
        newLeftLeader.rolePos += offsetDist * direction;

        // 换职特效
        newLeftLeader.PlayLifeEffect("qiehuan");

        // 还剩换职次数
        _ectypeCommon.curChangeJobNum--;
        // Each switch spends one charge; at zero or below the new leader's switch option is forced
        // off.
        if (_ectypeCommon.curChangeJobNum <= 0)
        {
            newLeftLeader.ForceOpenChangeJob(false);
        }

        // 刷新外显顺序
        List<PSBattleRole> listLeftRole = new List<PSBattleRole>(_listLeftRole);
        // A sorted copy, using PSBattleRole's own ordering, renumbers display order without
        // reordering _listLeftRole itself; sorted positions 0, 1, 2 get seq 2, 4, 6.
        listLeftRole.Sort();
        for (int i = 0; i < listLeftRole.Count; i++)
        {
            if (null == listLeftRole[i])
            {
                continue;
            }
            listLeftRole[i].fightInfo.seq = 2 + 2 * i;
        }

        // 根据新突破口检查队形
        SwitchLeftFormation();
    }

    /** 执行战斗对话*/
    public void BattleTalk(int index)
    {
        if (On_BattleTalk != null)
        {
            On_BattleTalk(index);
        }
    }

    /** 打开黑屏事件*/
    public void OpenBlackScreen(bool isAlpha, string content)
    {
        if (On_OpenBlackScreen != null)
        {
            On_OpenBlackScreen(isAlpha, content);
        }
    }

    /** 关闭黑屏事件*/
    public void CloseBlackScreen()
    {
        if (On_CloseBlackScreen != null)
        {
            On_CloseBlackScreen();
        }
    }

    /** 行进状态*/
    public void ChangeStateRun()
    {
        // Public entry to the Run state, which marches the team toward GetMinRightRole and
        // schedules the next session.
        ChangeState(PSEctypeControl.State.Run);
    }

    /** 战斗开始状态*/
    public void ChangeStateFighting(int sessionId)
    {
        // 推荐副本转大世界
        if (_ectypeId == 51004 || _ectypeId == 51003)
        {
            // Ectypes 51004 and 51003 load the main city instead of fighting. Other ectypes switch
            // to Fighting and refresh the right formation for sessionId after _refreshRightDelay.
            SceneCommon.Instance.LoadMainCity();
            return;
        }

        // 功能-切换战斗状态
        ChangeState(PSEctypeControl.State.Fighting);

        // 功能-刷新右边外显
        GameInvoke(delegate () { RefreshRightFormation(sessionId); }, _refreshRightDelay);
    }

    /** 战斗结束状态*/
    public void EndFighting()
    {
        // 验证是否存在拥有下一组怪的战斗
        if (IsExistGroup(_curGroupId))
        {
            // 存在继续下组战斗
            ShowNextGruop();
        }
        else
        {
            // 不存在表示副本结束，胜利
            Over(true);
        }
    }
    #endregion

    #region 事件

    #region 对战队

    /** 初始化我方所有角色*/
    private void InitBattlers()
    {
        // Runs once from Start, before ConnDelegate, so every left role has entered the battle
        // scene and has a seq before any event can arrive.
        int count = _listLeftRole.Count;
        for (int i = 0; i < count; i++)
        {
            // Only the first 10 roles fit the base attack distance array allocated in Awake.
            if (i < _leftAttackDists.Length)
            {
                _leftAttackDists[i] = _listLeftRole[i].baseAttackDist;
            }
            _listLeftRole[i].EnterBattleScene();
            // Left seq values are even and start at 2: roles 0, 1, 2 get 2, 4, 6. Formation code
            // reads slot seq - 1, so they stand in formation slots 1, 3, 5.
            _listLeftRole[i].fightInfo.seq = 2 + 2 * i;

            // Siege, Guild, Raid and Encounter battles also show each left role's declaration.
            if (_ectypeType == EctypeType.Siege ||
            _ectypeType == EctypeType.Guild ||
            _ectypeType == EctypeType.Raid||
            _ectypeType == EctypeType.Encounter)
            {
                _listLeftRole[i].ShowDecharation();
            }
        }
    }

    /** 初始化敌方所有角色*/
    private void InitDefenders()
    {
        // i advances for every non-null defender, including hidden groups, so a defender's
        // distance slot is its position among all non-null defenders.
        int i = 0;
        foreach (PSBattleRole defender in _listRightRole)
        {
            if (null == defender)
            {
                continue;
            }
            defender.EnterBattleScene();
            // Only the group chosen by InitGroudId is shown at the start; every other group stays
            // inactive until ShowNextGruop.
            if (defender.groupId == _curGroupId)
            {
                if (i < _rightAttackDists.Length)
                {
                    _rightAttackDists[i] = defender.baseAttackDist;
                }
                defender.gameObject.SetActive(true);
            }
            else
            {
                defender.gameObject.SetActive(false);
            }
            // Right roles use their posId directly as display order, unlike the left side's 2 + 2
            // * i.
            defender.fightInfo.seq = defender.posId;
            i++;
        }
    }

    /** 链接红方事件*/
    private void ConnDelegate()
    {
        // 左边角色死亡事件
        foreach (PSBattleLeader role in _listLeftLeader)
        {
            if (null == role)
            {
                continue;
            }
            // Bench leaders are subscribed as well as active roles, so a leader swapped in by
            // ChangeJob already reports deaths, summons and auto-ultimates.
            role.On_Die += On_BattlerDie;
            role.On_Summon += On_BattlerSummon;
            role.On_SummonDie += On_BattlerSummonDie;
            role.On_AutoUseUltra += On_AutoUseUltra;
        }
        foreach (PSBattleRole role in _listLeftRole)
        {
            if (null == role)
            {
                continue;
            }
            role.On_Die += On_BattlerDie;
            role.On_Summon += On_BattlerSummon;
            role.On_SummonDie += On_BattlerSummonDie;
            role.On_AutoUseUltra += On_AutoUseUltra;
        }
        foreach (PSBattleDefender role in _listRightSwitch)
        {
            if (null == role)
            {
                continue;
            }
            // Standby switch defenders are wired too, so a defender swapped in by
            // On_DefenderSwitch reports deaths and boss ultimates at once.
            role.On_Die += On_DefenderDie;
            role.On_Flee += On_DefenderFlee;
            role.On_Switch += On_DefenderSwitch;
            role.On_SummonDie += On_DefenderSummonDie;
            role.On_EnterBossUltimate += On_EnterBossUltimate;
            role.On_ExitBossUltimate += On_ExitBossUltimate;
        }
        foreach (PSBattleRole role in _listRightRole)
        {
            if (null == role)
            {
                continue;
            }
            role.On_Die += On_DefenderDie;
            role.On_Flee += On_DefenderFlee;
            role.On_Switch += On_DefenderSwitch;
            role.On_SummonDie += On_DefenderSummonDie;
            role.On_EnterBossUltimate += On_EnterBossUltimate;
            role.On_ExitBossUltimate += On_ExitBossUltimate;
        }
    }

    /** 切断红方事件*/
    private void DisConnDelegate()
    {
        foreach (PSBattleLeader role in _listLeftLeader)
        {
            if (null == role)
            {
                continue;
            }
            // Mirrors ConnDelegate list for list and handler for handler; OnDestroy calls it so
            // roles stop calling into a destroyed controller.
            role.On_Die -= On_BattlerDie;
            role.On_Summon -= On_BattlerSummon;
            role.On_SummonDie -= On_BattlerSummonDie;
            role.On_AutoUseUltra -= On_AutoUseUltra;
        }
        foreach (PSBattleRole role in _listLeftRole)
        {
            if (null == role)
            {
                continue;
            }
            role.On_Die -= On_BattlerDie;
            role.On_Summon -= On_BattlerSummon;
            role.On_SummonDie -= On_BattlerSummonDie;
            role.On_AutoUseUltra -= On_AutoUseUltra;
        }
        foreach (PSBattleDefender role in _listRightSwitch)
        {
            if (null == role)
            {
                continue;
            }
            role.On_Die -= On_DefenderDie;
            role.On_Flee -= On_DefenderFlee;
            role.On_Switch -= On_DefenderSwitch;
            role.On_SummonDie -= On_DefenderSummonDie;
            role.On_EnterBossUltimate -= On_EnterBossUltimate;
            role.On_ExitBossUltimate -= On_ExitBossUltimate;
        }
        foreach (PSBattleRole role in _listRightRole)
        {
            if (null == role)
            {
                continue;
            }
            role.On_Die -= On_DefenderDie;
            role.On_Flee -= On_DefenderFlee;
            role.On_Switch -= On_DefenderSwitch;
            role.On_SummonDie -= On_DefenderSummonDie;
            role.On_EnterBossUltimate -= On_EnterBossUltimate;
            role.On_ExitBossUltimate -= On_ExitBossUltimate;
        }
    }

    /** 自动初始化组Id*/
    private void InitGroudId()
    {
        bool isExistGroup = false;
        // Tries group 1 first, then 2, then 3; the first group with any non-null right role wins,
        // so groups above 3 are never picked here.
        for (int i = 1; i <= 3; i++)
        {
            foreach (PSBattleRole role in _listRightRole)
            {
                if (null == role)
                {
                    continue;
                }
                if (i == role.groupId)
                {
                    _curGroupId = i;
                    isExistGroup = true;
                    // The inner break leaves the role scan and the outer check leaves the group
                    // loop, so the lowest present group is kept.
                    break;
                }
            }
            if (isExistGroup)
            {
                break;
            }
        }
        if (!isExistGroup)
        {
            // With no group 1 to 3 present, _curGroupId keeps the value it had, 1 by default or
            // whatever the groupId setter stored.
            Debug.Log("Init groud id fail! Please check monster list.");
        }
    }
    #endregion

    #region 演出

    /** 等待必杀绘画结束*/
    IEnumerator IWaitUltraDrawing(int battlerNo)
    {
        // The 0.8 s wait is the cut-in length; the same length is used for job-switch cut-ins
        // below.
        yield return new WaitForSeconds(0.8f);
        ExitUltraDrawing(battlerNo);
    }

    /** 等待换职绘画结束*/
    IEnumerator IWaitSwitchJobDrawing(int index)
    {
        yield return new WaitForSeconds(0.8f);
        ExitSwitchJobDrawing(index);
    }

    /** 退出副本必杀绘画*/
    private void ExitUltraDrawing(int battlerNo)
    {
        // Reached from the coroutine and from EnterUltraDrawing when cut-ins are off; slots
        // outside the flag array return before any resume.
        if (battlerNo < 0 ||
            battlerNo >= _isLeftDrawingStates.Length)
        {
            return;
        }
        _isLeftDrawingStates[battlerNo] = false;

        bool isExistOtherDrawing = false;
        for (int i = 0; i < _isLeftDrawingStates.Length; i++)
        {
            if (i == battlerNo)
            {
                continue;
            }
            if (_isLeftDrawingStates[i])
            {
                isExistOtherDrawing = true;
                break;
            }
        }
        // Only the last cut-in to finish resumes the battle. Every left role still in the Drawing
        // state then enters its ultimate, so overlapping cut-ins release their ultimates together.
        if (!isExistOtherDrawing)
        {
            PauseController.ResumeBattle();
            if (On_ExitDrawing != null)
            {
                On_ExitDrawing();
            }
            for (int i = 0; i < _listLeftRole.Count; i++)
            {
                if (null == _listLeftRole[i])
                {
                    continue;
                }
                if (_listLeftRole[i].state == PSBattleRole.State.Drawing)
                {
                    (_listLeftRole[i] as PSBattleBattler).EnterUltra();
                }
            }
        }

        // This battler's ultimate pause time sets how long PauseUnUltraRole freezes everyone else
        // before ResumeUnUltraRole runs.
        _ultraPauseTime = (_listLeftRole[battlerNo] as PSBattleBattler).GetUltraPauseTime();
        PauseUnUltraRole(battlerNo);
        GameInvoke(delegate () { ResumeUnUltraRole(battlerNo); }, _ultraPauseTime);
    }

    /** 退出副本换职绘画*/
    private void ExitSwitchJobDrawing(int index)
    {
        // ChangeJob runs before the resume so the new leader is already placed when the battle
        // continues.
        ChangeJob(index);

        PauseController.ResumeBattle();
        if (On_ExitDrawing != null)
        {
            On_ExitDrawing();
        }
        if (On_ExitUltra != null)
        {
            On_ExitUltra();
        }
    }

    #endregion

    #region 暂停处理

    /** 暂停当前无敌人物*/
    private void PauseUnUltraRole(int ultraRoleNo)
    {
        // Out-of-range slots, null roles and an ultimate id with no skill data return before any
        // time scale, layer or flag change.
        if (ultraRoleNo < 0 ||
            ultraRoleNo >= _listLeftRole.Count)
        {
            return;
        }
        PSBattleRole ultraRole = _listLeftRole[ultraRoleNo];
        if (null == ultraRole)
        {
            return;
        }
        _curUltraId = ultraRole.GetUltraId();
        Skill skill = CsharpSingleton<DataLoad>.Instance.GetSkill(_curUltraId);
        if (skill == null)
        {
            return;
        }
        // isMyself picks which side joins the "Aoyi" layer beside the casters: true moves left
        // roles and summons, false moves right roles and summons.
        bool isMyself = skill.isMyself;
        StartTimeScale();
        // The flag marks this slot as casting; ResumeUnUltraRole clears it, and the loop below
        // keeps every flagged slot unpaused.
        if (ultraRoleNo < _isLeftUltraStates.Length)
        {
            _isLeftUltraStates[ultraRoleNo] = true;
        }
        // UnUltraTime is paused while an ultimate plays, which also stops the end-session timer in
        // UpdateEndFighting.
        UnUltraTime.Pause();
        PSBattleCommon.curLayer = "Aoyi";

        for (int i = 0; i < _listLeftRole.Count; i++)
        {
            if (null == _listLeftRole[i])
            {
                continue;
            }
            // Casters, including earlier ones still flagged, keep running on "Aoyi"; every other
            // left role is frozen.
            if (_isLeftUltraStates[i])
            {
                _listLeftRole[i].ResumeUnUltra();
                _listLeftRole[i].SetLayer("Aoyi");
            }
            else
            {
                _listLeftRole[i].PauseUnUltra();
                if (isMyself)
                {
                    _listLeftRole[i].SetLayer("Aoyi");
                }
            }
        }

        for (int i = 0; i < _listLeftSummon.Count; i++)
        {
            if (null == _listLeftSummon[i])
            {
                continue;
            }
            _listLeftSummon[i].PauseUnUltra();
            if (isMyself)
            {
                _listLeftSummon[i].SetLayer("Aoyi");
            }
        }

        for (int i = 0; i < _listRightRole.Count; i++)
        {
            // Right roles are filtered with Valid rather than a null check, so roles that fail
            // Valid are neither paused nor moved to "Aoyi".
            if (PSBattleRoleExtensions.Valid(_listRightRole[i]))
            {
                _listRightRole[i].PauseUnUltra();
                if (!isMyself)
                {
                    _listRightRole[i].SetLayer("Aoyi");
                }
            }
        }

        for (int i = 0; i < _listRightSummon.Count; i++)
        {
            if (null == _listRightSummon[i])
            {
                continue;
            }
            _listRightSummon[i].PauseUnUltra();
            if (!isMyself)
            {
                _listRightSummon[i].SetLayer("Aoyi");
            }
        }
        if (On_EnterUltra != null)
        {
            On_EnterUltra();
        }
    }

    /** 恢复当前无敌人物*/
    private void ResumeUnUltraRole(int ultraRoleNo)
    {
        if (ultraRoleNo < 0 ||
            ultraRoleNo >= _listLeftRole.Count)
        {
            return;
        }
        // Clears this slot first so the scan below only sees other casters.
        _isLeftUltraStates[ultraRoleNo] = false;

        bool isExistOtherUltra = false;
        for (int i = 0; i < _isLeftUltraStates.Length; i++)
        {
            if (i == ultraRoleNo)
            {
                continue;
            }
            if (_isLeftUltraStates[i])
            {
                isExistOtherUltra = true;
                break;
            }
        }
        // Layers, time scale and UnUltraTime are restored only when no other left ultimate is
        // still running; otherwise the remaining caster keeps the scene paused.
        if (!isExistOtherUltra)
        {
            StopTimeScale();
            UnUltraTime.Resume();
            PSBattleCommon.curLayer = "player";

            for (int i = 0; i < _listLeftRole.Count; i++)
            {
                if (null == _listLeftRole[i])
                {
                    continue;
                }
                _listLeftRole[i].ResumeUnUltra();
                _listLeftRole[i].SetLayer("player");
            }

            for (int i = 0; i < _listLeftSummon.Count; i++)
            {
                if (null == _listLeftSummon[i])
                {
                    continue;
                }
                _listLeftSummon[i].ResumeUnUltra();
                _listLeftSummon[i].SetLayer("player");
            }

            for (int i = 0; i < _listRightRole.Count; i++)
            {
                if (null == _listRightRole[i])
                {
                    continue;
                }
                _listRightRole[i].ResumeUnUltra();
                _listRightRole[i].SetLayer("player");
            }

            for (int i = 0; i < _listRightSummon.Count; i++)
            {
                if (null == _listRightSummon[i])
                {
                    continue;
                }
                _listRightSummon[i].ResumeUnUltra();
                _listRightSummon[i].SetLayer("player");
            }
            if (On_ExitUltra != null)
            {
                On_ExitUltra();
            }
        }
    }

    #endregion

    #region 状态设置

    /** 取得碰撞范围最小的左边角色*/
    private PSBattleRole GetMinLeftRole()
    {
        // Both lookups delegate to _ectypeCommon; the right one supplies the target and formation
        // anchor for the left team, the left one the anchor for the right team.
        return _ectypeCommon.GetLeftMinRole();
    }

    /** 取得碰撞范围最小的右边角色*/
    private PSBattleRole GetMinRightRole()
    {
        return _ectypeCommon.GetRightMinRole();
    }

    /** 显示下一组怪*/
    private void ShowNextGruop()
    {
        // 我方结束本组会话战斗
        foreach (PSBattleRole role in _listLeftRole)
        {
            // Current left roles finish the session's battle before the next group appears.
            if (!role.Valid())
            {
                continue;
            }
            role.EndSessionBattle();
        }

        // 格式化显示
        List<Vector3> listPos = new List<Vector3>();
        int i;
        for (i = 0; i < _listRightRole.Count; i++)
        {
            if (null == _listRightRole[i])
            {
                continue;
            }
            // The current group, already advanced, is shown and later groups are hidden; earlier
            // groups are left as they are.
            if (_listRightRole[i].groupId == _curGroupId)
            {
                _listRightRole[i].gameObject.SetActive(true);
                listPos.Add(_listRightRole[i].rolePos);
            }
            else if (_listRightRole[i].groupId > _curGroupId)
            {
                _listRightRole[i].gameObject.SetActive(false);
            }
        }
        // Effect scale is the largest gap between consecutive shown positions, never below 1:
        // monsters 2.0 and then 3.5 apart give 3.5.
        float longestDistance = 1f;
        for (i = 0; i < listPos.Count - 1; i++)
        {
            float distance = Vector3.Distance(listPos[i], listPos[i + 1]);
            if (distance > longestDistance)
            {
                longestDistance = distance;
            }
        }

        // 计算刷怪中心
        Vector3 center = Vector3.zero;
        // Each position is divided by the count before adding, so this is the mean position; with
        // no shown monsters it stays at zero.
        for (i = 0; i < listPos.Count; i++)
        {
            center += listPos[i] / listPos.Count;
        }

        // 刷怪特效
        PSEffect effect = CsharpSingleton<PSEffectManager>.Instance.GetEffect("duiwuchuxian");
        if (null != effect)
        {
            effect.transform.SetLocalScale(longestDistance);
            effect.Play(transform, null, 2, 0, center);
        }

        // Returning to Run marches the team to the new group and schedules the next session
        // through EnterRun.
        ChangeState(PSEctypeControl.State.Run);
    }

    /** 打开左边角色光环*/
    private void OpenLeftHalo()
    {
        foreach (PSBattleRole role in _listLeftRole)
        {
            if (!PSBattleRoleExtensions.Valid(role))
            {
                continue;
            }
            role.OpenHalo();
        }
    }

    /// <summary>
    /// Called once on the first Fighting entry so left AI skills start from a fresh state.
    /// </summary>
    private void ResetLeftAiSkill()
    {
        foreach (PSBattleRole role in _listLeftRole)
        {
            if (!PSBattleRoleExtensions.Valid(role))
            {
                continue;
            }
            role.ResetAiSkill();
        }
    }

    /** 攻击下一个防守者*/
    private void AttackNextDefender()
    {
        // The battle flag is set even if no target is found below.
        _isBattle = true;
        // 确保i角色指向的是活着的目标
        PSBattleRole defender = GetMinRightRole();
        // Without a right target, left roles and summons keep their current state and target.
        if (null == defender)
        {
            return;
        }

        foreach (PSBattleRole role in _listLeftRole)
        {
            if (!PSBattleRoleExtensions.Valid(role))
            {
                continue;
            }
            role.EnterBattleState();
            role.SetLookAtRole(defender);
        }
        foreach (PSBattleRole role in _listLeftSummon)
        {
            if (!PSBattleRoleExtensions.Valid(role))
            {
                continue;
            }
            role.EnterBattleState();
            role.SetLookAtRole(defender);
        }
    }

    /** 切换前排的改变刷新外显*/
    public void SwitchLeftFormation()
    {
        // Builds the full left formation around the current target's hit point. It is public and
        // is also what ChangeJob ends with.
        PSBattleRole defender = GetMinRightRole();
        if (null == defender)
        {
            return;
        }
        int leftLeaderSeq = GetLeftLeaderSeq();
        // Leader row comes from its seq: seq 4 gives 4 / 2 - 1 = row 1, seq 2 gives row 0.
        int leftLeaderRow = leftLeaderSeq / 2 - 1;
        bool[] leftDies = GetLeftDies();
        float[] leftBaseAttackDists = GetLeftBaseAttackDists();
        float[] calculateDists;
        Vector3 beHitPos = defender.beHitPos;
        Vector3 direction = _ectypeCommon.wayLine.GetDirection(beHitPos);
        // The formation call also returns per-slot fight attack distances through calculateDists,
        // which are stored before anyone is moved.
        Vector3[] worldFormation = PSBattleFormation.GetWorldLeftFormation(beHitPos, direction, _leftLeaderNo, leftLeaderRow, leftDies, leftBaseAttackDists, out calculateDists);

        SetLeftFightAttackDists(calculateDists);
        foreach (PSBattleRole role in _listLeftRole)
        {
            if (!PSBattleRoleExtensions.Valid(role))
            {
                continue;
            }
            // seq - 1 indexes the formation: seq 4 reads slot 3. Out-of-range slots are logged and
            // that role is skipped.
            int seq = role.fightInfo.seq - 1;
            if (seq >= worldFormation.Length)
            {
                Debug.LogError("formation index is error! role name is " + role.name);
                continue;
            }
            // Unlike RefreshLeftFormation, this snaps each role to its slot and ground height
            // before the run call, so after a switch the team is placed at once.
            role.rolePos = worldFormation[seq];
            role.transform.SetLocalPosY(_mapInfo.GetHeight(worldFormation[seq]));
            role.RunToAttackPoint(worldFormation[seq], false);
        }
        foreach (PSBattleRole role in _listLeftSummon)
        {
            if (!PSBattleRoleExtensions.Valid(role))
            {
                continue;
            }
            int seq = role.fightInfo.seq - 1;
            if (seq >= worldFormation.Length)
            {
                Debug.LogError("formation index is error! role name is " + role.name);
                continue;
            }
            role.rolePos = worldFormation[seq];
            role.transform.SetLocalPosY(_mapInfo.GetHeight(worldFormation[seq]));
            role.RunToAttackPoint(worldFormation[seq], false);
        }
    }

    /** 召唤物上场刷新队形*/
    private void SummonRefreshLeftFormation(List<PSBattleRole> listSummonRole)
    {
        // 确保i角色指向的是活着的目标
        PSBattleRole defender = GetMinRightRole();
        if (null == defender)
        {
            return;
        }

        // Same layout as SwitchLeftFormation, but regular roles only run and only summons in
        // listSummonRole are snapped into place.
        int leftLeaderSeq = GetLeftLeaderSeq();
        int leftLeaderRow = leftLeaderSeq / 2 - 1;
        bool[] leftDies = GetLeftDies();
        float[] leftBaseAttackDists = GetLeftBaseAttackDists();
        float[] calculateDists;
        Vector3 beHitPos = defender.beHitPos;
        Vector3 direction = _ectypeCommon.wayLine.GetDirection(beHitPos);
        Vector3[] worldFormation = PSBattleFormation.GetWorldLeftFormation(beHitPos, direction, _leftLeaderNo, leftLeaderRow, leftDies, leftBaseAttackDists, out calculateDists);
        SetLeftFightAttackDists(calculateDists);
        foreach (PSBattleRole role in _listLeftRole)
        {
            if (!PSBattleRoleExtensions.Valid(role))
            {
                continue;
            }
            int seq = role.fightInfo.seq - 1;
            if (seq >= worldFormation.Length)
            {
                Debug.LogError("formation index is error! role name is " + role.name);
                continue;
            }
            role.RunToAttackPoint(worldFormation[seq], true);
        }
        foreach (PSBattleRole role in _listLeftSummon)
        {
            if (!PSBattleRoleExtensions.Valid(role))
            {
                continue;
            }
            int seq = role.fightInfo.seq - 1;
            if (seq >= worldFormation.Length)
            {
                Debug.LogError("formation index is error! role name is " + role.name);
                continue;
            }
            // Only summons created in this wave are teleported; older summons run to their new
            // slot like everyone else.
            bool isFind = false;
            foreach (PSBattleRole role1 in listSummonRole)
            {
                if (role1 == role)
                {
                    isFind = true;
                    break;
                }
            }
            if (isFind)
            {
                role.rolePos = worldFormation[seq];
                role.transform.SetLocalPosY(_mapInfo.GetHeight(worldFormation[seq]));
            }
            role.RunToAttackPoint(worldFormation[seq], true);
        }
    }

    /** 前排死亡的刷新外显*/
    private void RefreshLeftFormation()
    {
        // 确保i角色指向的是活着的目标
        PSBattleRole defender = GetMinRightRole();
        // Re-forms without teleporting: everyone runs to their slot, which is used after deaths
        // and when a new target is chosen.
        if (null == defender)
        {
            return;
        }

        int leftLeaderSeq = GetLeftLeaderSeq();
        int leftLeaderRow = leftLeaderSeq / 2 - 1;
        bool[] leftDies = GetLeftDies();
        float[] leftBaseAttackDists = GetLeftBaseAttackDists();
        float[] calculateDists;
        Vector3 beHitPos = defender.beHitPos;
        Vector3 direction = _ectypeCommon.wayLine.GetDirection(beHitPos);
        Vector3[] worldFormation = PSBattleFormation.GetWorldLeftFormation(beHitPos, direction, _leftLeaderNo, leftLeaderRow, leftDies, leftBaseAttackDists, out calculateDists);
        SetLeftFightAttackDists(calculateDists);
        foreach (PSBattleRole role in _listLeftRole)
        {
            if (!PSBattleRoleExtensions.Valid(role))
            {
                continue;
            }
            int seq = role.fightInfo.seq - 1;
            if (seq >= worldFormation.Length)
            {
                Debug.LogError("formation index is error! role name is " + role.name);
                continue;
            }
            role.RunToAttackPoint(worldFormation[seq], false);
        }
        foreach (PSBattleRole role in _listLeftSummon)
        {
            if (!PSBattleRoleExtensions.Valid(role))
            {
                continue;
            }
            int seq = role.fightInfo.seq - 1;
            if (seq >= worldFormation.Length)
            {
                Debug.LogError("formation index is error! role name is " + role.name);
                continue;
            }
            role.RunToAttackPoint(worldFormation[seq], false);
        }
    }

    /** 防守者进入战斗状态*/
    private void DefenderEnterFighting(int groupId)
    {
        // Readies only the given group: start skill, random first attack cooldown, battle state,
        // AI reset and halo.
        foreach (PSBattleRole role in _listRightRole)
        {
            if (null == role)
            {
                continue;
            }
            if (role.groupId == groupId)
            {
                role.UseStartSkill();
                role.RandomInitAttackCD();
                role.EnterBattleState();
                role.ResetAiSkill();
                role.OpenHalo();
            }
        }
    }

    /** 刷新右边外显*/
    private void RefreshRightFormation(int groupId)
    {
        // 确保i角色指向的是活着的目标
        PSBattleRole battler = GetMinLeftRole();
        // Right defenders line up against the nearest left role, measured along the way line so
        // the path's curve does not distort distances.
        if (null == battler)
        {
            return;
        }
        Vector3 beHitPoint = battler.beHitPos;
        Vector3 projectPoint = _ectypeCommon.wayLine.GetProjectPoint(beHitPoint);
        RefreshRightAttackDists();
        int i = 0;
        foreach (PSBattleRole defender in _listRightRole)
        {
            if (!PSBattleRoleExtensions.Valid(defender))
            {
                continue;
            }
            if (defender.groupId == groupId)
            {
                // Defenders past the 10-entry distance array are skipped and keep their current
                // position.
                if (i >= _rightAttackDists.Length)
                {
                    continue;
                }
                Vector3 defenderHitPoint = defender.beHitPos;
                Vector3 defenderProjectPoint = _ectypeCommon.wayLine.GetProjectPoint(defenderHitPoint);
                float projectDistance = Vector2.Distance(defenderProjectPoint.To2D(), projectPoint.To2D());
                // Each defender walks forward by projected gap minus its attack distance minus 1:
                // gap 8, distance 2 gives a 5-unit step; a smaller gap gives a negative value and
                // moves it back.
                Vector3 position = defender.rolePos + defender.transform.forward * (projectDistance - _rightAttackDists[i] - 1);
                defender.RunToAttackPoint(position, false);
                i++;
            }
        }
    }

    /** 刷新右边攻击距离*/
    private void RefreshRightAttackDists()
    {
        // Distances must rise by at least GAP from one valid defender to the next: bases 2.0, 2.3,
        // 1.5 become 2.0, 2.6, 3.2, so later defenders stand further back.
        float GAP = 0.6f;
        int i = 0;
        foreach (PSBattleRole defender in _listRightRole)
        {
            if (!PSBattleRoleExtensions.Valid(defender))
            {
                continue;
            }
            if (i < 0 ||
                i >= _rightAttackDists.Length)
            {
                continue;
            }
            _rightAttackDists[i] = defender.baseAttackDist;
            if (i > 0)
            {
                float dist = _rightAttackDists[i] - _rightAttackDists[i - 1];
                if (dist < GAP)
                {
                    _rightAttackDists[i] = _rightAttackDists[i - 1] + GAP;
                }
            }
            // The adjusted distance is also written to the defender so its own range checks match
            // the spacing.
            defender.fightAttackDist = _rightAttackDists[i];
            i++;
        }
    }
    #endregion

    #region 会话
    /** 进入会话*/
    private void EnterSession(int groupId)
    {
        // Clearing the flag lets summon-death handlers run again; the group id is pushed to
        // _ectypeCommon before listeners hear about it.
        _isEndSession = false;
        _ectypeCommon.groupId = groupId;
        if (On_EnterSession != null)
        {
            On_EnterSession(groupId);
        }
    }

    /** 退出会话*/
    private void ExitSession(int groupId)
    {
        // Starts the session-end timer from zero, removes every summon clone and tells valid left
        // roles the session is closing; UpdateEndFighting then waits for them to settle.
        _isEndSession = true;
        _endSessionExpendTime = 0;
        DestroyAllSummonClone();
        foreach (PSBattleRole role in _listLeftRole)
        {
            if (!PSBattleRoleExtensions.Valid(role))
            {
                continue;
            }
            role.PreEndSessionBattle();
        }
    }

    /** 初始化进度条控制器*/
    private void InitBossBar(int groupId)
    {
        // Scheduled by EnterRun one second before EnterSession, so the boss bar is prepared first.
        if (On_InitBossBar != null)
        {
            On_InitBossBar(groupId);
        }
    }
    #endregion

    #region 刷新
    /** 初始化中心点*/
    private void InitCenterPoint()
    {
        // Both anchor transforms come from _ectypeCommon; a scene object named "InitPoint" only
        // moves the left anchor, and without one it keeps its position.
        _leftCenterPoint = _ectypeCommon.leftCenterPoint;
        _rightCenterPoint = _ectypeCommon.rightCenterPoint;
        GameObject initPoint = GameObject.Find("InitPoint");
        if (null != initPoint)
        {
            _leftCenterPoint.position = initPoint.transform.position;
        }
    }

    /** 刷新我方队伍中心点*/
    private void UpdateLeftCenterPoint()
    {
        // Mean position of valid left roles, snapped to map height; with none valid the anchor is
        // not moved.
        Vector3 point = new Vector3();
        int count = 0;
        foreach (PSBattleBattler battler in _listLeftRole)
        {
            if (!PSBattleRoleExtensions.Valid(battler))
            {
                continue;
            }
            point += battler.rolePos;
            count++;
        }
        if (count > 0)
        {
            point /= count;
            _leftCenterPoint.position = point;
            _leftCenterPoint.SetWorldPosY(_mapInfo.GetHeight(_leftCenterPoint.position));
        }
    }

    /** 刷新敌方队伍中心点*/
    private void UpdateRightCenterPoint()
    {
        // Only valid defenders of the current group count; hidden later groups do not pull the
        // anchor.
        Vector3 point = new Vector3();
        int count = 0;
        foreach (PSBattleRole defender in _listRightRole)
        {
            if (PSBattleRoleExtensions.Valid(defender))
            {
                if (defender.groupId == _curGroupId)
                {
                    point += defender.rolePos;
                    count++;
                }
            }
        }
        if (count > 0)
        {
            point /= count;
            _rightCenterPoint.position = point;
            _rightCenterPoint.SetWorldPosY(_mapInfo.GetHeight(_rightCenterPoint.position));
        }
    }
    #endregion

    #region 胜利失败

    /** 副本结束*/
    private void Over(bool isWin)
    {
        // The flag must be set before the state change because EnterEnd reads it.
        _isWin = isWin;
        ChangeState(PSEctypeControl.State.End);
    }

    /** 等待结算状态*/
    private void Wait()
    {
        // Puts both sides into the wait pose; used when the time limit runs out.
        foreach (PSBattleRole battler in _listLeftRole)
        {
            if (PSBattleRoleExtensions.Valid(battler))
            {
                battler.Wait();
            }
        }
        foreach (PSBattleRole defender in _listRightRole)
        {
            if (PSBattleRoleExtensions.Valid(defender))
            {
                defender.Wait();
            }
        }
    }

    /** 胜利状态*/
    private void Win()
    {
        // On a win the right side plays its lost pose; on a loss below the right side only waits.
        foreach (PSBattleRole battler in _listLeftRole)
        {
            if (PSBattleRoleExtensions.Valid(battler))
            {
                battler.Win();
            }
        }
        foreach (PSBattleRole defender in _listRightRole)
        {
            if (PSBattleRoleExtensions.Valid(defender))
            {
                defender.Lost();
            }
        }
    }

    /** 失败状态*/
    private void Lost()
    {
        foreach (PSBattleRole battler in _listLeftRole)
        {
            if (PSBattleRoleExtensions.Valid(battler))
            {
                battler.Lost();
            }
        }
        foreach (PSBattleRole defender in _listRightRole)
        {
            if (PSBattleRoleExtensions.Valid(defender))
            {
                defender.Wait();
            }
        }
    }

    /** 发送副本结束*/
    private void SendBattleEnd(bool isWin)
    {
        /**
        * 战斗计算公式
        */
        CalculateCheckPower();

        // 试练塔类型
        if (_ectypeType == EctypeType.Tower)
        {
            // 战斗结束请求
            NetMsg.Instance.SendTowerFightEnd((int)CsharpSingleton<TowerData>.Instance.TowerCurFloor + 1, isWin);
        }

        // 剧情、困难、活动、任务副本类型
        else if (_ectypeType == EctypeType.Normal ||
                 _ectypeType == EctypeType.Hard ||
                 _ectypeType == EctypeType.Activity ||
                 _ectypeType == EctypeType.RandomBoss)
        {
            // Helpers are left out of both the death count and the checked power.
            int deathCount = 0;
            int leftCheckPower = 0;
            foreach (PSBattleRole battler in _listLeftRole)
            {
                if (null == battler)
                {
                    continue;
                }
                if (battler.fightInfo.roleType == RoleType.Helper)
                {
                    continue;
                }
                if (battler.curHp <= 0)
                {
                    deathCount++;
                }
                leftCheckPower += battler.checkMaxBasePower;
            }
            // Wins give 3 stars minus deaths, at least 1: 0 deaths give 3, 1 gives 2, 4 give 1.
            // Losses give 0.
            int stars = isWin ? Mathf.Max(1, 3 - deathCount) : 0;
            // Counts right roles per monster id, so two roles with id 7 and one with id 9 send {7:
            // 2, 9: 1}.
            Dictionary<int, int> rightRoles = new Dictionary<int, int>();
            foreach (PSBattleRole role in _listRightRole)
            {
                if (null == role)
                {
                    continue;
                }
                if (rightRoles.ContainsKey(role.fightInfo.id))
                {
                    rightRoles[role.fightInfo.id]++;
                }
                else
                {
                    rightRoles[role.fightInfo.id] = 1;
                }
            }
            // The message is cached for OnNetTimeout to resend; guide progress is only advanced
            // after a win.
            msgFightEnd = NetMsg.Instance.SendFightResults(isWin, stars, CsharpSingleton<GlobalSet>.Instance.EctypeId, rightRoles, leftCheckPower);
            Guide(isWin);

        }
        // 挑战副本
        else if (_ectypeType == EctypeType.Challenge)
        {
            // Challenge results are always sent as wins, which also decides the analytics call at
            // the end.
            isWin = true;
            int leftCheckPower = 0;
            foreach (PSBattleRole battler in _listLeftRole)
            {
                if (null == battler)
                {
                    continue;
                }
                if (battler.fightInfo.roleType == RoleType.Helper)
                {
                    continue;
                }
                leftCheckPower += battler.checkMaxBasePower;
            }
            ChallengeStatisticEndType();
            // Stars are the number of completed challenge indexes after the end-of-battle checks
            // just run.
            int completeStar = CsharpSingleton<ChallengeData>.Instance.CompleteChallenge.Count;
            int points = GetChallengePoints();
            // Points are capped, then scaled: 12000 points, cap 10000 and ratio 1.25 give 12500.
            int challengePoints = Mathf.RoundToInt(Mathf.Min(points, CsharpSingleton<ChallengeData>.Instance.GetCountLimit(_ectypeId)) * GetStarRatio(completeStar));
            int star = completeStar;
            CsharpSingleton<ChallengeData>.Instance.ChallengePoints = challengePoints;

            // 协力挑战
            if (CsharpSingleton<ChallengeData>.Instance.IsTeamType(_ectypeId))
            {
                // Team challenges always report 3 stars and send empty item and completion data.
                msgFightEnd = NetMsg.Instance.SendChallengeFightResults(3, CsharpSingleton<GlobalSet>.Instance.EctypeId, challengePoints, new Dictionary<int, int>(), new List<int>(), leftCheckPower);
            }
            // 单人挑战
            else
            {
                msgFightEnd = NetMsg.Instance.SendChallengeFightResults(star, CsharpSingleton<GlobalSet>.Instance.EctypeId, challengePoints, CsharpSingleton<ChallengeData>.Instance.DicExpendItem, CsharpSingleton<ChallengeData>.Instance.CompleteChallenge, leftCheckPower);
            }

        }
        // 公会副本类型
        else if (_ectypeType == EctypeType.Guild)
        {
            // Guild results count helpers in checked power, unlike the other types.
            isWin = true;
            int leftCheckPower = 0;
            foreach (PSBattleRole battler in _listLeftRole)
            {
                if (null == battler)
                {
                    continue;
                }
                leftCheckPower += battler.checkMaxBasePower;
            }

            GuildNestEctype ectype = CsharpSingleton<GuildData>.Instance.GetNestEctype(_ectypeId);
            // Returning here also skips the analytics call at the end of this method.
            if (ectype == null)
            {
                return;
            }
            List<GuildNestMonster> listDeathMonster = new List<GuildNestMonster>();
            foreach (GuildNestMonster monster in ectype.MonsterList)
            {
                if (monster == null)
                {
                    continue;
                }
                // Each stored monster takes its HP from the fight statistic found by session and
                // position; monsters without a statistic keep their old HP.
                FightStatisticInfo rightInfo = _ectypeCommon.GetRightStatistic(monster.MonsterSession, monster.MonsterPos);
                if (rightInfo != null)
                {
                    monster.MonsterHP = rightInfo.curHp;
                    if (rightInfo.curHp <= 0)
                    {
                        listDeathMonster.Add(monster);
                    }
                }
            }

            // Removal runs in a second pass so MonsterList is not modified while it is being
            // enumerated.
            foreach (GuildNestMonster monster in listDeathMonster)
            {
                if (monster == null)
                {
                    continue;
                }
                ectype.MonsterList.Remove(monster);
            }

            // Damage is summed over every left slot's statistic; slots with no statistic add
            // nothing.
            int exportDamage = 0;
            for (int i = 0, imax = _ectypeCommon.listLeftRole.Count; i < imax; i++)
            {
                FightStatisticInfo leftInfo = _ectypeCommon.GetLeftStatistic(i);
                if (leftInfo != null)
                {
                    exportDamage += leftInfo.exportDamage;
                }
            }
            // The nest is marked complete once no monster survives, and the local copy is updated
            // before the message is sent.
            if (ectype.MonsterList.Count == 0)
            {
                ectype.Complete = true;
            }
            CsharpSingleton<GuildData>.Instance.UpdateNestEctype(ectype);
            msgGuildNestFightEnd = NetMsg.Instance.SendGuildFightEnd(_ectypeId, ectype.MonsterList, exportDamage, leftCheckPower);
        }
        // 攻城战
        else if (_ectypeType == EctypeType.Siege)
        {
            isWin = true;
            int leftCheckPower = 0;
            foreach (PSBattleRole leader in _listLeftRole)
            {
                if (null == leader)
                {
                    continue;
                }
                if (leader.fightInfo.roleType == RoleType.Helper)
                {
                    continue;
                }
                leftCheckPower += leader.checkMaxBasePower;
            }

            // Siege reports the damage taken by the right statistic for session 1, position 0.
            FightStatisticInfo rightInfo = _ectypeCommon.GetRightStatistic(1, 0);
            msgWorldBossFightEnd = NetMsg.Instance.SendWorldBossFightEnd(rightInfo.beDamage, PlayerData.Instance.FightCheck, leftCheckPower);
        }
        else if (_ectypeType == EctypeType.Raid)
        {
            isWin = true;
            int _leftCheckPower = 0;
            foreach (PSBattleRole leader in _listLeftRole)
            {
                if (null == leader)
                {
                    continue;
                }
                if (leader.fightInfo.roleType == RoleType.Helper)
                {
                    continue;
                }
                _leftCheckPower += leader.checkMaxBasePower;
            }

            GuildBoss boss = CsharpSingleton<GuildData>.Instance.Boss;
            // Both early returns also skip the analytics call at the end of this method.
            if (boss == null)
            {
                return;
            }
            List<SingleGuildBossMonsterInfo> list_monster_info = boss.lst_monster_info;
            if (list_monster_info.IsNullOrEmpty())
            {
                return;
            }
            int teamId = CsharpSingleton<GuildData>.Instance.RaidTeamId;
            List<SingleGuildBossMonsterDropHp> listDropHp = new List<SingleGuildBossMonsterDropHp>();
            int hurt = 0;
            foreach (SingleGuildBossMonsterInfo info in list_monster_info)
            {
                int boss_wave = (int)info.id;
                int boss_id = (int)info.wave;
                int boss_pos = (int)info.position;
                PSBattleRole defender = _ectypeCommon.GetRightDefender(boss_id, boss_pos);
                if (null == defender)
                {
                    continue;
                }
                // Damage per boss monster is max HP minus current HP, floored at 0; hurt sums it
                // over every monster found.
                int dropHp = Mathf.Max((int)defender.baseAttribute.GetClampValue(AttrType.MaxHp) - defender.curHp, 0);
                hurt += dropHp;
                SingleGuildBossMonsterDropHp dropHpInfo = new SingleGuildBossMonsterDropHp();
                dropHpInfo.wave = (uint)boss_id;
                dropHpInfo.position = (uint)boss_pos;
                dropHpInfo.id = (uint)boss_wave;
                dropHpInfo.drop_hp = (uint)dropHp;
                listDropHp.Add(dropHpInfo);
            }
            List<SingleGuildBossFightResult> raidList = new List<SingleGuildBossFightResult>();
            List<SingleGuildBossFightResult> raidListMy = new List<SingleGuildBossFightResult>();

            int maxDPSCoin = (int)CsharpSingleton<DataLoad>.Instance.GetRaidRuleNum("MaxDkp");
            float hurtRatio = CsharpSingleton<DataLoad>.Instance.GetRaidRuleNum("DamageRatio");
            // Starts as All and is replaced by the job location of the left role whose roleId
            // matches the player's.
            JobLocationType me = JobLocationType.All;
            for (int i = 0; i < _listLeftRole.Count; i++)
            {
                if (null == _listLeftRole[i])
                {
                    continue;
                }
                // rfr carries only the figure for the role's job location plus dkp, while rfrMy
                // carries damage, healing and damage taken.
                SingleGuildBossFightResult rfr = new SingleGuildBossFightResult();
                SingleGuildBossFightResult rfrMy = new SingleGuildBossFightResult();
                rfr.user_id = (uint)_listLeftRole[i].roleId;
                rfrMy.user_id = (uint)_listLeftRole[i].roleId;
                float initCoin = 0;
                float coinMultiper = 0;
                int wronginfo = 0;
                FightStatisticInfo info = _ectypeCommon.GetLeftStatistic(i);
                rfrMy.harm = (uint)info.exportDamage;
                rfrMy.cure = (uint)info.exportCure;
                rfrMy.hurt = (uint)info.beDamage;

                JobLocationType locationType = _listLeftRole[i].jobLocationType;
                if (_listLeftRole[i].roleId == PlayerData.Instance.RoleID)
                {
                    me = locationType;
                }
                // Damage dealers score by damage dealt, defenders by damage taken and healers by
                // healing; any other location adds no base and no per-role figure.
                if (locationType == JobLocationType.Physical
                    || locationType == JobLocationType.Magic)
                {
                    initCoin = CsharpSingleton<DataLoad>.Instance.GetRaidRuleNum("DpsBase");
                    coinMultiper = CsharpSingleton<DataLoad>.Instance.GetRaidRuleNum("DpsRatio");
                    wronginfo = info.exportDamage;
                    rfr.harm = (uint)wronginfo;
                }
                else if (locationType == JobLocationType.Defend)
                {
                    initCoin = CsharpSingleton<DataLoad>.Instance.GetRaidRuleNum("TankBase");
                    coinMultiper = CsharpSingleton<DataLoad>.Instance.GetRaidRuleNum("TankRatio");
                    wronginfo = info.beDamage;
                    rfr.hurt = (uint)wronginfo;
                }
                else if (locationType == JobLocationType.Cure)
                {
                    initCoin = CsharpSingleton<DataLoad>.Instance.GetRaidRuleNum("HealBase");
                    coinMultiper = CsharpSingleton<DataLoad>.Instance.GetRaidRuleNum("HealRatio");
                    wronginfo = info.exportCure;
                    rfr.cure = (uint)wronginfo;
                }

                // Example: hurt 100000 at ratio 0.01 gives 1000, base 200, figure 50000 at 0.02
                // gives 1000; the total 2200 is capped by MaxDkp, e.g. to 2000.
                int harmHeal = Mathf.Min((int)(hurt * hurtRatio + initCoin + wronginfo * coinMultiper), maxDPSCoin);
                rfr.dkp = (uint)harmHeal;
                rfrMy.dkp = (uint)harmHeal;

                raidList.Add(rfr);
                raidListMy.Add(rfrMy);
            }

            NetMsg.Instance.SendRaidBossFightEnd(_ectypeId, teamId, me, raidList, raidListMy, listDropHp, _leftCheckPower);
        }
        else if (_ectypeType == EctypeType.Encounter)
        {
            NetMsg.Instance.SendMsgEngagementFightEnd((uint)PlayerData.Instance.FightCheck, isWin);
        }

        // Analytics reads the possibly forced isWin, so Challenge, Guild, Siege and Raid always
        // log a finished level.
        if (isWin)
        {
            PlatformFactory.Analytics.FinishLevel(_ectypeId);
        }
        else
        {
            PlatformFactory.Analytics.FailLevel(_ectypeId);
        }
    }

    /** 引导*/
    private void Guide(bool win)
    {
        // Only wins advance guide progress.
        if (!win) { return; }

        int relayIndex = 0;
        // Extra data 1 holds seen-markers such as "{21000}"; a marker already present skips that
        // guide entry.
        string vesionKey = PlayerData.Instance.GetExtraData(1);
        if (PlayerData.Instance.Camp == enumCampType.ENUM_CAMPTYPE_BL)
        {
            // The camp picks which ectype ids map to each guide index; ids 16 and 32 also need the
            // MasterUnlock level, and 90001 maps the same way in both tables.
            if (CsharpSingleton<GlobalSet>.Instance.EctypeId == 1 && !vesionKey.Contains("{21000}"))
            {
                relayIndex = 21000;
            }
            else if (CsharpSingleton<GlobalSet>.Instance.EctypeId == 2 && !vesionKey.Contains("{22000}"))
            {
                relayIndex = 22000;
            }
            else if (CsharpSingleton<GlobalSet>.Instance.EctypeId == 3 && !vesionKey.Contains("{23000}"))
            {
                relayIndex = 23000;
            }
            else if (CsharpSingleton<GlobalSet>.Instance.EctypeId == 4 && !vesionKey.Contains("{24000}"))
            {
                relayIndex = 24000;
            }
            else if (CsharpSingleton<GlobalSet>.Instance.EctypeId == 5 && !vesionKey.Contains("{25000}"))
            {
                relayIndex = 25000;
            }
            else if (CsharpSingleton<GlobalSet>.Instance.EctypeId == 6 && !vesionKey.Contains("{26000}"))
            {
                relayIndex = 26000;
            }
            else if (CsharpSingleton<GlobalSet>.Instance.EctypeId == 7 && !vesionKey.Contains("{27000}"))
            {
                relayIndex = 27000;
            }
            else if (CsharpSingleton<GlobalSet>.Instance.EctypeId == 8 && !vesionKey.Contains("{28000}"))
            {
                relayIndex = 28000;
            }
            else if (CsharpSingleton<GlobalSet>.Instance.EctypeId == 9 && !vesionKey.Contains("{29000}"))
            {
                relayIndex = 29000;
            }
            else if (CsharpSingleton<GlobalSet>.Instance.EctypeId == 10 && !vesionKey.Contains("{31000}"))
            {
                relayIndex = 31000;
            }
            else if (CsharpSingleton<GlobalSet>.Instance.EctypeId == 16 &&
                PlayerData.Instance.Level >= CsharpSingleton<DataLoad>.Instance.enumValue("MasterUnlock") && !vesionKey.Contains("{59000}"))
            {
                relayIndex = 59000;
            }
			else if (CsharpSingleton<GlobalSet>.Instance.EctypeId == 90001 && !vesionKey.Contains("{57000}"))
            {
                relayIndex = 57000;
            }
        }
        else
        {
            if (CsharpSingleton<GlobalSet>.Instance.EctypeId == 17 && !vesionKey.Contains("{21000}"))
            {
                relayIndex = 21000;
            }
            else if (CsharpSingleton<GlobalSet>.Instance.EctypeId == 18 && !vesionKey.Contains("{22000}"))
            {
                relayIndex = 22000;
            }
            else if (CsharpSingleton<GlobalSet>.Instance.EctypeId == 19 && !vesionKey.Contains("{23000}"))
            {
                relayIndex = 23000;
            }
            else if (CsharpSingleton<GlobalSet>.Instance.EctypeId == 20 && !vesionKey.Contains("{24000}"))
            {
                relayIndex = 24000;
            }
            else if (CsharpSingleton<GlobalSet>.Instance.EctypeId == 21 && !vesionKey.Contains("{25000}"))
            {
                relayIndex = 25000;
            }
            else if (CsharpSingleton<GlobalSet>.Instance.EctypeId == 22 && !vesionKey.Contains("{26000}"))
            {
                relayIndex = 26000;
            }
            else if (CsharpSingleton<GlobalSet>.Instance.EctypeId == 23 && !vesionKey.Contains("{27000}"))
            {
                relayIndex = 27000;
            }
            else if (CsharpSingleton<GlobalSet>.Instance.EctypeId == 24 && !vesionKey.Contains("{28000}"))
            {
                relayIndex = 28000;
            }
            else if (CsharpSingleton<GlobalSet>.Instance.EctypeId == 25 && !vesionKey.Contains("{29000}"))
            {
                relayIndex = 29000;
            }
            else if (CsharpSingleton<GlobalSet>.Instance.EctypeId == 26 && !vesionKey.Contains("{31000}"))
            {
                relayIndex = 31000;
            }
            else if (CsharpSingleton<GlobalSet>.Instance.EctypeId == 32 &&
                PlayerData.Instance.Level >= CsharpSingleton<DataLoad>.Instance.enumValue("MasterUnlock") && !vesionKey.Contains("{59000}"))
            {
                relayIndex = 59000;
            }
			else if (CsharpSingleton<GlobalSet>.Instance.EctypeId == 90001 && !vesionKey.Contains("{57000}"))
            {
                relayIndex = 57000;
            }
        }

        // With no match relayIndex stays 0 and is still looked up; a null result ends here.
        GuideData data = CsharpSingleton<DataLoad>.Instance.GetGuide(relayIndex);
        if (data == null) { return; }
        string strRelay = PlayerData.Instance.GetExtraData(2);
        int curRelay = IntHelper.Parse(strRelay);
        // Progress is stored and sent only when it differs from the saved value in extra data 2
        // and is not 0, so repeating a battle sends nothing new.
        if (data.RelayIndex != curRelay && data.RelayIndex != 0)
        {
            PlayerData.Instance.SetExtraData(2, data.RelayIndex.ToString());
            NetMsg.Instance.SendExtraData(2, data.RelayIndex.ToString(), enumNewbieGuideTag.enumNewbieGuideTag_NONE);
        }
    }
    #endregion

    #region 高级属性
    /** 验证是否存在拥有某个组的战斗*/
    private bool IsExistGroup(int groupId)
    {
        // EndFighting passes _curGroupId, which On_DefenderDie has already advanced, so this asks
        // whether the next group exists.
        foreach (PSBattleRole role in _listRightRole)
        {
            if (null == role)
            {
                continue;
            }
            if (role.groupId == groupId)
            {
                return true;
            }
        }
        return false;
    }

    /** 取得所有右边角色列表*/
    private List<PSBattleRole> GetRightRoleList(int sessionId)
    {
        List<PSBattleRole> listRole = new List<PSBattleRole>();
        foreach (PSBattleRole role in _listRightRole)
        {
            if (null == role)
            {
                continue;
            }
            if (role.groupId == groupId)
            {
                listRole.Add(role);
            }
        }
        return listRole;
    }

    /** 更新会话控制器*/
    private void UpdateEndFighting()
    {
        // Runs every Fighting tick but only counts time after ExitSession and only until the exit
        // has been reported once.
        if (!_isEndSession)
        {
            return;
        }
        if (_isEndFighted)
        {
            return;
        }
        // Nothing is reported before the minimum end-session time, even if everyone is idle.
        _endSessionExpendTime += UnUltraTime.deltaTime;
        if (_endSessionExpendTime < PSBattleSetting.ectypeEndSessionMinTime)
        {
            return;
        }
        bool isCompleted = true;
        // Between min and max time, every valid left role must be Idle; once the max time is
        // reached the session ends regardless.
        if (_endSessionExpendTime < PSBattleSetting.ectypeEndSessionMaxTime)
        {
            foreach (PSBattleRole role in _listLeftRole)
            {
                if (!PSBattleRoleExtensions.Valid(role))
                {
                    continue;
                }
                if (role.state != PSBattleRole.State.Idle)
                {
                    isCompleted = false;
                    break;
                }
            }
        }
        if (isCompleted)
        {
            _isEndFighted = true;
            if (On_ExitSession != null)
            {
                // The reported id is _curGroupId - 1 because On_DefenderDie already
                // post-incremented it: clearing group 2 reports 2 while the field holds 3.
                On_ExitSession(_curGroupId - 1);
            }
        }
    }
    #endregion

    #region 引导
    /** 引导*/
    private void EndGuide(int battlerNo)
    {
        // Slots 0 to 4 end differently named guide steps; slot 1 ends the master step and the
        // others end retinue steps; any other slot ends nothing.
        if (battlerNo == 0)
            CsharpSingleton<GuideAgent>.Instance.EndGuide("Battle", "AoyiRetinue1");
        else if (battlerNo == 1)
            CsharpSingleton<GuideAgent>.Instance.EndGuide("Battle", "AoyiMaster");
        else if (battlerNo == 2)
            CsharpSingleton<GuideAgent>.Instance.EndGuide("Battle", "AoyiRetinue2");
        else if (battlerNo == 3)
            CsharpSingleton<GuideAgent>.Instance.EndGuide("Battle", "AoyiRetinue3");
        else if (battlerNo == 4)
            CsharpSingleton<GuideAgent>.Instance.EndGuide("Battle", "AoyiRetinue4");
    }
    #endregion

    #region 角色事件
    /** 我方角色死亡*/
    private void On_BattlerDie(PSBattleRole role)
    {
        // A full wipe closes the session and ends in a loss; otherwise formations are only rebuilt
        // while the battle flag is set.
        bool isAllDie = AllDie(_listLeftRole);
        if (isAllDie)
        {
            ExitSession(_curGroupId);
            Over(false);
        }
        else if (_isBattle)
        {
            // The dead role's summons die with it before the formations are rebuilt.
            SummonDeathWhenOwnerDeath(role);
            // If a front-row left role died the right side steps forward; otherwise the left side
            // closes ranks.
            bool isFrontRow = IsFrontRow(role, _listLeftRole);
            if (isFrontRow)
            {
                RefreshRightFormation(_curGroupId);
            }
            else
            {
                RefreshLeftFormation();
            }
        }
    }

    /** 召唤物上场刷新队形*/
    private void On_BattlerSummon(PSBattleRole role)
    {
        // The summoner's list of just-created summons decides which summons are teleported into
        // formation.
        SummonRefreshLeftFormation(role.listJustNowSummonRole);
    }

    /** 召唤物死亡*/
    private void On_BattlerSummonDie(PSBattleRole role)
    {
        // Summon deaths during session end are ignored because ExitSession is removing every clone
        // at once.
        if (_isEndSession)
        {
            return;
        }
        bool isFrontRow = IsFrontRow(role, _listLeftRole);
        if (isFrontRow)
        {
            RefreshRightFormation(_curGroupId);
        }
        else
        {
            RefreshLeftFormation();
        }
    }

    /// <summary>
    /// Only in auto battle, and only for valid roles still in battle; MP is spent before the cut-in
    /// starts.
    /// </summary>
    private void On_AutoUseUltra(PSBattleRole role)
    {
        if (!_ectypeCommon.autoBattle)
        {
            return;
        }
        // 角色本身
        if (!role.Valid())
        {
            return;
        }
        if (!role.isBattling)
        {
            return;
        }
        int battlerNo = _ectypeCommon.GetLeftRoleNo(role);
        role.UseUltraMp();
        EnterUltraDrawing(battlerNo);
    }

    /** 防守者死亡*/
    private void On_DefenderDie(PSBattleRole role)
    {
        // Clearing the group closes the session and stops handling this death; the last group's
        // gold or silver boss also starts a one-second slow-motion.
        List<PSBattleRole> listDefender = GetRightRoleList(_curGroupId);
        bool isAllDie = AllDie(listDefender);
        if (isAllDie)
        {
            if (!IsExistGroup(_curGroupId + 1))
            {
                if (role.fightInfo.roleType == RoleType.BossGold || role.fightInfo.roleType == RoleType.BossSilver)
                {
                    StartDeathTimeScale();
                    GameInvoke(StopDeathTimeScale, 1);
                }
            }
            // Post-increment: ExitSession gets the cleared group, then the field moves to the next
            // group for EndFighting and UpdateEndFighting.
            ExitSession(_curGroupId++);
            return;
        }
        // Otherwise the owner's summons die, the left team retargets, and the side that must close
        // the gap is re-formed.
        SummonDeathWhenOwnerDeath(role);
        bool isFrontRow = IsFrontRow(role, listDefender);
        AttackNextDefender();
        if (isFrontRow)
        {
            RefreshLeftFormation();
        }
        else
        {
            RefreshRightFormation(_curGroupId);
        }
    }


    /** 防守者召唤物死亡*/
    private void On_DefenderSummonDie(PSBattleRole role)
    {
        if (_isEndSession)
        {
            return;
        }
        AttackNextDefender();
        RefreshLeftFormation();
    }

    /** 防守者逃跑*/
    private void On_DefenderFlee()
    {

        // Retargeting runs one game frame later and the left re-form a frame after that, so the
        // formation is built around the new target.
        GameInvoke(AttackNextDefender, 1 * GameTime.deltaTime);
        GameInvoke(delegate () { RefreshLeftFormation(); }, 2 * GameTime.deltaTime);
    }

    private void On_DefenderSwitch(PSBattleRole role, int skillId)
    {
        if (null == role)
        {
            return;
        }
        PSBattleDefender battler = role as PSBattleDefender;
        if (null == battler)
        {
            return;
        }
        // Both slot numbers are taken before the swap so each list entry can be replaced in place.
        int battlerNo = _ectypeCommon.GetRightRoleNo(role);
        Skill skillConfig = CsharpSingleton<DataLoad>.Instance.GetSkill(skillId);
        if (skillConfig == null)
        {
            return;
        }
        if (skillConfig.skillType != SkillType.Switch)
        {
            return;
        }
        if (skillConfig.listSpecial.IsNullOrEmpty())
        {
            return;
        }
        int switchId = skillConfig.listSpecial[0];
        PSBattleDefender swicher = _ectypeCommon.GetRightSwitch(battler.groupId, battler.posId, switchId);
        if (null == swicher)
        {
            return;
        }
        int switchNo = _ectypeCommon.GetRightSwitchNo(swicher);

        // 保持切换前角色的属性数据
        Vector3 oldPos = battler.rolePos;
        // Rotation is kept as well as position, so the replacement faces the same way.
        Quaternion oldRotation = battler.transform.rotation;
        Vector3 oldAttackPos = battler.attackPos;
        float hpRatio = battler.curHpRatio;
        // 移除本机的显示
        battler.CloseHalo();
        battler.DeleteAllBuff();
        battler.ResumeUnUltra();
        battler.CancelGameInvoke();
        battler.CancelInvoke();
        battler.StopAllCoroutines();
        battler.gameObject.SetActive(false);
        // 列表内替换
        _listRightRole[battlerNo] = swicher;
        // The replaced defender is parked in the standby list, so a later switch can bring it
        // back.
        _listRightSwitch[switchNo] = battler;

        // 初始化新的主角
        swicher.rolePos = oldPos;
        swicher.transform.rotation = oldRotation;
        swicher.gameObject.SetActive(true);
        swicher.EnterBattleScene();
        swicher.EnterBattleState();
        swicher.OpenHalo();
        swicher.InitAttackCD();
        swicher.ResetAiSkill();
        swicher.RunToAttackPoint(oldAttackPos, false);
        swicher.SetLookAtRole(GetMinLeftRole());
        // HP keeps the old ratio: 0.4 of the old maxHp becomes 0.4 times the new maxHp.
        swicher.curHp = (int)(hpRatio * swicher.maxHp);
        // 切换特效
        swicher.PlayLifeEffect("qiehuan");

        // The new defender's group re-forms because its attack distance can differ from the old
        // one.
        RefreshRightFormation(swicher.groupId);
    }

    private void On_EnterBossUltimate(PSBattleRole role)
    {
        // The scan runs before this role's flag is set, so only the first boss ultimate in a group
        // changes layers and raises On_EnterUltra.
        int groudpId = role.groupId;
        int posId = role.posId;
        bool isExistOtherUltra = false;
        for (int i = 0; i < 11; i++)
        {
            if (_isRightUltimateStates[groudpId, i])
            {
                isExistOtherUltra = true;
                break;
            }
        }
        _isRightUltimateStates[groudpId, posId] = true;
        if (!isExistOtherUltra)
        {
            PSBattleCommon.curLayer = "Aoyi";
            for (int i = 0; i < _listLeftRole.Count; i++)
            {
                if (null == _listLeftRole[i])
                {
                    continue;
                }
                _listLeftRole[i].SetLayer("Aoyi");
            }
            for (int i = 0; i < _listRightRole.Count; i++)
            {
                if (null == _listRightRole[i])
                {
                    continue;
                }
                PSBattleRole defender = _listRightRole[i];
                if (defender.groupId != groudpId)
                {
                    continue;
                }
                // Only bosses flagged at that moment move to "Aoyi"; a second ultimate in the same
                // group sets its flag without moving its caster.
                if (_isRightUltimateStates[groudpId, defender.posId])
                {
                    defender.SetLayer("Aoyi");
                }
            }
            if (On_EnterUltra != null)
            {
                On_EnterUltra();
            }
        }
    }

    private void On_ExitBossUltimate(PSBattleRole role)
    {
        // The flag is cleared before the scan, so layers return to "player" only when this group's
        // last boss ultimate ends.
        int groudpId = role.groupId;
        int posId = role.posId;
        _isRightUltimateStates[groudpId, posId] = false;
        bool isExistOtherUltra = false;
        for (int i = 0; i < 11; i++)
        {
            if (_isRightUltimateStates[groudpId, i])
            {
                isExistOtherUltra = true;
                break;
            }
        }
        if (!isExistOtherUltra)
        {
            PSBattleCommon.curLayer = "player";
            for (int i = 0; i < _listLeftRole.Count; i++)
            {
                if (null == _listLeftRole[i])
                {
                    continue;
                }
                _listLeftRole[i].SetLayer("player");
            }


            for (int i = 0; i < _listRightRole.Count; i++)
            {
                if (null == _listRightRole[i])
                {
                    continue;
                }
                PSBattleRole defender = _listRightRole[i];
                if (defender.groupId != groudpId)
                {
                    continue;
                }
                defender.SetLayer("player");
            }
            if (On_ExitUltra != null)
            {
                On_ExitUltra();
            }
        }
    }
    #endregion

    #endregion

    #region 框架

    /** 改变副本状态*/
    private void ChangeState(PSEctypeControl.State newState)
    {
        // _state is set before the FSM switches, and _fsm must exist, so InitFSM has to run before
        // the first call in Start.
        _state = newState;
        _fsm.ChangeState(_state);
    }

    /** 初始化状态机*/
    private void InitFSM()
    {
        // Each state gets enter, update and exit callbacks; the FSM's update is ticked from
        // FixedUpdate.
        _fsm = new FSM<PSEctypeControl.State>();
        _fsmFighting = new FSM<PSEctypeControl.State>.FSMState(EnterFighting, UpdateFighting, ExitFighting);
        _fsmRun = new FSM<PSEctypeControl.State>.FSMState(EnterRun, UpdateRun, ExitRun);
        _fsmEnd = new FSM<PSEctypeControl.State>.FSMState(EnterEnd, UpdateEnd, ExitEnd);
        _fsm.RegisterState(PSEctypeControl.State.Fighting, _fsmFighting);
        _fsm.RegisterState(PSEctypeControl.State.Run, _fsmRun);
        _fsm.RegisterState(PSEctypeControl.State.End, _fsmEnd);
    }

    /** 删除状态机*/
    private void DestroyFSM()
    {
        _fsm.UnregisterState(PSEctypeControl.State.Fighting);
        _fsm.UnregisterState(PSEctypeControl.State.Run);
        _fsm.UnregisterState(PSEctypeControl.State.End);
        _fsmFighting = null;
        _fsmRun = null;
        _fsmEnd = null;
        _fsm = null;
    }

    /** 当进入战斗状态*/
    private void EnterFighting()
    {
        // First entry only: halos, AI reset, start skills, and for Challenge the timed checks plus
        // a 0.5 s attack cooldown.
        if (_isFirstEnterFight)
        {
            _isFirstEnterFight = false;
            OpenLeftHalo();
            ResetLeftAiSkill();
            for (int i = 0; i < _listLeftRole.Count; i++)
            {
                if (!PSBattleRoleExtensions.Valid(_listLeftRole[i]))
                {
                    continue;
                }
                _listLeftRole[i].UseStartSkill();
            }

            if (_ectypeType == EctypeType.Challenge)
            {
                ChallengeStatisticStartType();
                foreach (PSBattleRole battler in _listLeftRole)
                {
                    if (null == battler)
                    {
                        continue;
                    }
                    battler.UseAttackCD(0.5f); // 去除挑战副本开场等待CD的现象
                }
            }

        }
        // Every entry retargets, re-forms the left side and readies the current group, then
        // resumes the countdown paused in EnterRun.
        AttackNextDefender();
        RefreshLeftFormation();
        DefenderEnterFighting(_curGroupId);
        // Paired with PauseTiming in EnterRun, so the time limit only runs while fighting.
        ResumeTiming();
        if (On_EnterFighting != null)
        {
            On_EnterFighting(_curGroupId);
        }
    }

    /** 战斗状态*/
    private void UpdateFighting()
    {
        // Session-end checking runs every fixed tick; challenge points refresh only when the frame
        // count is a multiple of 10.
        UpdateEndFighting();
        if (Time.frameCount % 10 == 0)
        {
            if (_ectypeType == EctypeType.Challenge)
            {
                UpdateChallengeStatistic();
            }
        }
    }

    /** 当离开战斗状态*/
    private void ExitFighting()
    {
        // Clearing the flag stops On_BattlerDie from rebuilding formations outside combat.
        _isBattle = false;
    }

    /** 当进入行进状态*/
    private void EnterRun()
    {
        // Clears both flags, then lays out the left formation around the current GetMinRightRole
        // target.
        _isBattle = false;
        _isEndFighted = false;
        int leftLeaderSeq = GetLeftLeaderSeq();
        int leftLeaderRow = leftLeaderSeq / 2 - 1;
        bool[] leftDies = GetLeftDies();
        float[] leftBaseAttackDists = GetLeftBaseAttackDists();
        float[] calculateDists;
        PSBattleRole defender = GetMinRightRole();
        Vector3 beHitPos = defender.beHitPos;
        Vector3 direction = _ectypeCommon.wayLine.GetDirection(beHitPos);
        Vector3[] worldFormation = PSBattleFormation.GetWorldLeftFormation(beHitPos, direction, _leftLeaderNo, leftLeaderRow, leftDies, leftBaseAttackDists, out calculateDists);
        SetLeftFightAttackDists(calculateDists);
        int formationSize = worldFormation.Length;
        // A leader seq whose slot lies outside the formation aborts the march, so no session is
        // scheduled.
        if (leftLeaderSeq - 1 < 0 || leftLeaderSeq - 1 >= formationSize)
        {
            return;
        }
        Vector3[] localFormation = new Vector3[formationSize];
        int i;
        for (i = 0; i < localFormation.Length; i++)
        {
            // Offsets are measured from the leader's slot; their z component is passed to TeamMove
            // together with the world slot.
            localFormation[i] = worldFormation[i] - worldFormation[(leftLeaderSeq) - 1];
        }
        float longestTime = float.PositiveInfinity;
        float leaderTime = 0;
        bool isFindLeader = false;
        for (i = 0; i < _listLeftRole.Count; i++)
        {
            if (!PSBattleRoleExtensions.Valid(_listLeftRole[i]))
            {
                continue;
            }
            int seq = _listLeftRole[i].fightInfo.seq - 1;
            if (seq < 0 || seq >= worldFormation.Length)
            {
                continue;
            }
            // TeamMove returns a time per role; longestTime keeps the smallest value seen and
            // leaderTime the first valid role's value.
            float currTime = (_listLeftRole[i] as PSBattleBattler).TeamMove(worldFormation[seq], localFormation[seq].z);
            if (currTime < longestTime)
            {
                longestTime = currTime;
            }
            if (!isFindLeader)
            {
                isFindLeader = true;
                leaderTime = currTime;
            }
        }
        // The group id is copied now because _curGroupId can change before the delayed calls run.
        int mSessionId = _curGroupId;
        GameInvoke(delegate ()
        {
            // The boss bar is prepared one second before the session starts.
            InitBossBar(mSessionId);
        }, longestTime - 1f);
        GameInvoke(delegate ()
        {
            EnterSession(mSessionId);
        }, longestTime);
        // With leaderTime 4 and longestTime 3, ChangeStateFighting waits 1 s before refreshing the
        // right formation.
        _refreshRightDelay = leaderTime - longestTime;

        PauseTiming();
    }

    /** 行进状态*/
    private void UpdateRun()
    {

    }

    /** 当离开行进状态*/
    private void ExitRun()
    {

    }

    /** 当进入结算状态*/
    private void EnterEnd()
    {
        // The latch stops a second End transition from replaying the result or resending messages.
        if (_isEnd)
        {
            return;
        }
        _isEnd = true;
        StopTiming();

        if (_isWin)
        {
            Win();
        }
        else
        {
            Lost();
        }

        if (On_Over != null)
        {
            On_Over(_isWin);
        }
        // Ectypes 51002, 99999, 51004 and 51003 end without sending any result.
        if (_ectypeId != 51002 && _ectypeId != 99999 && _ectypeId != 51004 && _ectypeId != 51003)
        {
            SendBattleEnd(_isWin);
        }

        // Game speed is reset to 1 once the result is handled.
        PauseController.ChangeGameSpeed(1);
    }

    /** 结算状态*/
    private void UpdateEnd()
    {

    }

    /** 当离开结算状态*/
    private void ExitEnd()
    {

    }
    #endregion

    #region 计时器
    private bool _isStartTiming;
    private bool _isPausedTiming;
    private float _startTimePoint;
    private float _pauseTimePoint;
    private float _totalPauseTime;
    private float _showTime;

    /** 开始计时*/
    private void StartTiming()
    {
        // Repeats RefreshTiming every 0.5 s from 0.5 s after the start; a second call while
        // running does nothing.
        if (_isStartTiming)
        {
            return;
        }
        _isStartTiming = true;
        _startTimePoint = GameTime.time;
        GameInvokeRepeating(RefreshTiming, 0.5f, 0.5f);

    }

    /** 停止计时*/
    private void StopTiming()
    {
        // Cancels the repeating refresh; called on End and when time runs out.
        if (!_isStartTiming)
        {
            return;
        }
        _isStartTiming = false;
        CancelGameInvoke(RefreshTiming);
    }

    /** 暂停计时*/
    private void PauseTiming()
    {
        // Records when the pause began; repeated pauses keep the first timestamp.
        if (_isPausedTiming)
        {
            return;
        }
        _isPausedTiming = true;
        _pauseTimePoint = GameTime.time;
    }

    /** 恢复计时*/
    private void ResumeTiming()
    {
        if (!_isPausedTiming)
        {
            return;
        }
        _isPausedTiming = false;
        // Each pause adds its length: paused at 20 and resumed at 35 adds 15 s.
        _totalPauseTime += GameTime.time - _pauseTimePoint;
    }

    /** 刷新副本计时*/
    private void RefreshTiming()
    {
        if (_isPausedTiming)
        {
            return;
        }
        // Remaining time is limit minus unpaused elapsed time: limit 90, started at 10, now 70,
        // paused 15 gives 90 - (60 - 15) = 45.
        _showTime = _ectypeCommon.timeLimit - (GameTime.time - _startTimePoint - _totalPauseTime);
        if (_showTime <= 0)
        {
            _showTime = 0;
            // 关闭副本会话
            ExitSession(_curGroupId);
            // 确保下一帧不会再调用
            StopTiming();
            // 让玩家进入待机状态
            Wait();
            // 稍后再执行结算界面
            GameInvoke(delegate () { Over(false); }, 1, PauseObject.UpdateType.All);
        }
        if (On_ShowTime != null)
        {
            // Listeners get the ceiling, so 12.3 s left shows 13.
            On_ShowTime((int)Mathf.CeilToInt(_showTime));
        }
    }
    #endregion

    #region 人物敌人减速
    private int _deathTimeCount = 0;
    private float _startDeathTimePoint;
    private bool _startDeathTimeScale;

    /** 开始死亡时间缩放*/
    private void StartDeathTimeScale()
    {
        // A counter lets overlapping boss-death slowdowns nest; only the last stop ends the curve.
        _deathTimeCount++;
        _startDeathTimeScale = true;
        _startDeathTimePoint = GameTime.time;
        PauseController.ChangeTimeScale(PauseController.gameSpeed);
    }

    /** 停止死亡时间缩放*/
    private void StopDeathTimeScale()
    {
        // Each StartDeathTimeScale is paired with one call here after one second.
        _deathTimeCount--;
        if (_deathTimeCount > 0) { return; }
        _startDeathTimeScale = false;
        PauseController.ChangeTimeScale(PauseController.gameSpeed);
    }

    /** 更新死亡时间缩放*/
    private void UpdateDeathTimeScale()
    {
        if (!_startDeathTimeScale)
        {
            return;
        }
        if (PauseController.isPausedGame)
        {
            return;
        }
        PSToolCurve toolCurve = _ectypeCommon.toolCurve;
        if (null == toolCurve)
        {
            return;
        }
        AnimationCurve animcurve = toolCurve.bossDeathCurve;
        if (animcurve == null)
        {
            return;
        }
        // Scale follows the boss death curve from the start time: a curve value of 0.3 with game
        // speed 2 gives 0.6.
        float time = GameTime.time - _startDeathTimePoint;
        PauseController.ChangeTimeScale(animcurve.Evaluate(time) * PauseController.gameSpeed);
    }
    #endregion

    #region 攻城战

    private void UpdateSiege()
    {
        if (_ectypeType != EctypeType.Siege)
        {
            return;
        }
        // Siege reads the first right role; once it is fleeing and every right summon clone is
        // invalid, it jumps to the next spawn point and the fight resumes.
        PSBattleRole defender = _ectypeCommon.listRightRole[0];
        if (defender.isFlee)
        {
            bool isAllSummonDie = true;
            foreach (PSBattleRole role in _ectypeCommon.listRightCloneSummon)
            {
                if (role.Valid())
                {
                    isAllSummonDie = false;
                    break;
                }
            }
            if (isAllSummonDie)
            {
                Transform pointTransform = CsharpSingleton<PSEctypeCommon>.Instance.defenderInfo.GetPoint(++_siegeCount, 0);
                if (null != pointTransform)
                {
                    defender.rolePos = pointTransform.position;
                    defender.transform.rotation = pointTransform.rotation;
                }
                defender.SkillFleeEnd();
                AttackNextDefender();
                RefreshLeftFormation();
            }
        }
    }
    #endregion

    #region 成就辅助

    /** 初始化挑战成就*/
    private void InitChallengeStatistic()
    {
        // Solo challenges clear stored items, completions and points; conditions for indexes 1 to
        // 3 are then loaded for every challenge.
        if (CsharpSingleton<ChallengeData>.Instance.IsSoloType(_ectypeId))
        {
            CsharpSingleton<ChallengeData>.Instance.DicExpendItem.Clear();
            CsharpSingleton<ChallengeData>.Instance.CompleteChallenge.Clear();
            CsharpSingleton<ChallengeData>.Instance.ChallengePoints = 0;
        }
        for (int i = 1; i <= 3; i++)
        {
            _listChallengeType.Add(CsharpSingleton<ChallengeData>.Instance.GetChallengeType(_ectypeId, i));
            _dicChallengeCondition.Add(i, CsharpSingleton<ChallengeData>.Instance.GetChallengeCondition(_ectypeId, i));
        }
    }

    /** 刷新挑战成就*/
    private void UpdateChallengeStatistic()
    {
        // Points are pushed into ChallengeData periodically so the display stays current during
        // the fight.
        CsharpSingleton<ChallengeData>.Instance.ChallengePoints = GetChallengePoints();
    }

    /** 取得挑战积分*/
    private int GetChallengePoints()
    {
        // The score depends on subtype: healing received by the team, damage dealt by the leader
        // or team, or seconds survived; any other subtype scores 0.
        EctypeSubType subType = CsharpSingleton<ChallengeData>.Instance.GetEctypeSubType(_ectypeId);
        if (subType == EctypeSubType.SoloCure)
        {
            int totalData = 0;
            for (int i = 0; i < _listLeftRole.Count; i++)
            {
                FightStatisticInfo leftInfo = _ectypeCommon.GetLeftStatistic(i);
                totalData += leftInfo.beCure;
            }
            return totalData;
        }
        else if (subType == EctypeSubType.SoloDamage)
        {
            int leftLeaderIndex = _ectypeCommon.GetLeftLeaderIndex();
            FightStatisticInfo leftInfo = _ectypeCommon.GetLeftStatistic(leftLeaderIndex);
            return leftInfo.exportDamage;
        }
        else if (subType == EctypeSubType.SoloDefend)
        {
            // Defend scores elapsed seconds: limit 90 with 60 shown left gives 30.
            return _ectypeCommon.timeLimit - Mathf.CeilToInt(_showTime);
        }
        else if (subType == EctypeSubType.TeamCure)
        {
            int totalData = 0;
            for (int i = 0; i < _listLeftRole.Count; i++)
            {
                FightStatisticInfo leftInfo = _ectypeCommon.GetLeftStatistic(i);
                totalData += leftInfo.beCure;
            }
            return totalData;
        }
        else if (subType == EctypeSubType.TeamKill)
        {
            int totalData = 0;
            for (int i = 0; i < _listLeftRole.Count; i++)
            {
                FightStatisticInfo leftInfo = _ectypeCommon.GetLeftStatistic(i);
                totalData += leftInfo.exportDamage;
            }
            return totalData;
        }
        return 0;
    }

    /** 取得历史挑战星星数*/
    private int GetHistoryStar()
    {
        // Number of challenge star types recorded for this ectype, 0 when there is no record.
        if (PlayerData.Instance.m_HistoryRecord == null)
        {
            return 0;
        }
        if (!PlayerData.Instance.m_HistoryRecord.LevelData.ContainsKey(_ectypeId))
        {
            return 0;
        }
        List<uint> starLst = PlayerData.Instance.m_HistoryRecord.LevelData[_ectypeId].ListChallengeStarTypes;
        if (starLst == null)
        {
            return 0;
        }
        return starLst.Count;
    }

    /** 取得星数加成系数*/
    private float GetStarRatio(int star)
    {
        // Ratio is 1 plus the star's percent times 0.0001: starPercent2 of 2500 gives 1.25.
        // Missing data or other star counts give 1.
        ChallengeEvaluate data = CsharpSingleton<DataLoad>.Instance.GetChallengeEvaluate(_ectypeId);
        if (data == null)
        {
            return 1;
        }
        if (star == 1)
        {
            return 1 + 0.0001f * data.starPercent1;
        }
        else if (star == 2)
        {
            return 1 + 0.0001f * data.starPercent2;
        }
        else if (star == 3)
        {
            return 1 + 0.0001f * data.starPercent3;
        }
        return 1;
    }

    /** 战斗开始挑战成就检验*/
    private void ChallengeStatisticStartType()
    {
        // Types 6 to 11 are checked once after a delay of list[0] thousandths of a second: list[0]
        // 30000 gives 30 s. Type 0 means the index has no challenge.
        for (int i = 0; i < _listChallengeType.Count; i++)
        {
            int challengeIndex = i + 1;
            int challengeType = _listChallengeType[i];
            if (challengeType == 0)
            {
                continue;
            }
            List<int> list = _dicChallengeCondition[challengeIndex];
            float delay = 0.001f * list[0];
            if (challengeType == 6)
            {
                GameInvoke(delegate () { ChallengeStatisticType6(challengeIndex); }, delay, PauseObject.UpdateType.All);
            }
            else if (challengeType == 7)
            {
                GameInvoke(delegate () { ChallengeStatisticType7(challengeIndex); }, delay, PauseObject.UpdateType.All);
            }
            else if (challengeType == 8)
            {
                GameInvoke(delegate () { ChallengeStatisticType8(challengeIndex); }, delay, PauseObject.UpdateType.All);
            }
            else if (challengeType == 9)
            {
                GameInvoke(delegate () { ChallengeStatisticType9(challengeIndex); }, delay, PauseObject.UpdateType.All);
            }
            else if (challengeType == 10)
            {
                GameInvoke(delegate () { ChallengeStatisticType10(challengeIndex); }, delay, PauseObject.UpdateType.All);
            }
            else if (challengeType == 11)
            {
                GameInvoke(delegate () { ChallengeStatisticType11(challengeIndex); }, delay, PauseObject.UpdateType.All);
            }
        }
    }

    /** 战斗结束挑战成就检验*/
    private void ChallengeStatisticEndType()
    {
        // Types 2 to 5, 12 and 13 are checked once at battle end from SendBattleEnd.
        for (int i = 0; i < _listChallengeType.Count; i++)
        {
            int challengeIndex = i + 1;
            int challengeType = _listChallengeType[i];
            if (challengeType == 2)
            {
                ChallengeStatisticType2(challengeIndex);
            }
            if (challengeType == 3)
            {
                ChallengeStatisticType3(challengeIndex);
            }
            if (challengeType == 4)
            {
                ChallengeStatisticType4(challengeIndex);
            }
            if (challengeType == 5)
            {
                ChallengeStatisticType5(challengeIndex);
            }
            if (challengeType == 12)
            {
                ChallengeStatisticType12(challengeIndex);
            }
            if (challengeType == 13)
            {
                ChallengeStatisticType13(challengeIndex);
            }
        }
    }

    /** 任意存活X个助战*/
    private void ChallengeStatisticType2(int challengeIndex)
    {
        // Counts helpers still valid at the end and completes when at least list[0] remain.
        int helperAliveSize = 0;
        foreach (PSBattleRole battler in _listLeftRole)
        {
            if (null == battler)
            {
                continue;
            }
            if (battler.fightInfo.roleType != RoleType.Helper)
            {
                continue;
            }
            if (battler.Valid())
            {
                helperAliveSize++;
            }
        }
        List<int> list = _dicChallengeCondition[challengeIndex];
        if (helperAliveSize >= list[0])
        {
            CompleteChallenge(challengeIndex);
        }
    }

    /** 全员存活血量不小于X*/
    private void ChallengeStatisticType3(int challengeIndex)
    {
        // Fails if any non-null left role, dead or alive, is below list[0] times 0.0001 of its HP:
        // list[0] 5000 needs every ratio at least 0.5.
        bool isCompleted = true;
        List<int> list = _dicChallengeCondition[challengeIndex];
        foreach (PSBattleRole battler in _listLeftRole)
        {
            if (null == battler)
            {
                continue;
            }
            if (battler.curHpRatio < 0.0001f * list[0])
            {
                isCompleted = false;
                break;
            }
        }
        if (isCompleted)
        {
            CompleteChallenge(challengeIndex);
        }
    }

    /** 主角血量超过X%*/
    private void ChallengeStatisticType4(int challengeIndex)
    {
        // The current leader's HP ratio must be above list[0] times 0.0001; no leader means no
        // completion.
        PSBattleRole battler = _ectypeCommon.GetLeftLeader();
        if (null == battler)
        {
            return;
        }
        List<int> list = _dicChallengeCondition[challengeIndex];
        if (battler.curHpRatio > 0.0001f * list[0])
        {
            CompleteChallenge(challengeIndex);
        }
    }

    /** 副本结束时主角总承受伤害和总最大血量之比小于X%*/
    private void ChallengeStatisticType5(int challengeIndex)
    {
        // Damage taken by the leader over its max HP must be below list[0] times 0.0001: 3000
        // taken over 10000 is 0.3, passing when list[0] is above 3000.
        int leftLeaderIndex = _ectypeCommon.GetLeftLeaderIndex();
        FightStatisticInfo leftInfo = _ectypeCommon.GetLeftStatistic(leftLeaderIndex);
        int maxHp = leftInfo.maxHp;
        int beDamage = leftInfo.beDamage;
        List<int> list = _dicChallengeCondition[challengeIndex];
        if ((beDamage * 1.0f / maxHp) < 0.0001f * list[0])
        {
            CompleteChallenge(challengeIndex);
        }
    }

    /** 战斗开始后X秒，主角的总承受伤害和总最大血量之比小于Y%*/
    private void ChallengeStatisticType6(int challengeIndex)
    {
        // Same ratio check as type 5 but timed, with the threshold in list[1].
        int leftLeaderIndex = _ectypeCommon.GetLeftLeaderIndex();
        FightStatisticInfo leftInfo = _ectypeCommon.GetLeftStatistic(leftLeaderIndex);
        int maxHp = leftInfo.maxHp;
        int beDamage = leftInfo.beDamage;
        List<int> list = _dicChallengeCondition[challengeIndex];
        if ((beDamage * 1.0f / maxHp) < 0.0001f * list[1])
        {
            CompleteChallenge(challengeIndex);
        }
    }

    /** 战斗开始后X秒，主角的总输出伤害和敌方血量之和之比大于Y%*/
    private void ChallengeStatisticType7(int challengeIndex)
    {
        // Leader damage dealt over the summed max HP of all right roles, including hidden groups,
        // must exceed list[1] times 0.0001.
        int leftLeaderIndex = _ectypeCommon.GetLeftLeaderIndex();
        FightStatisticInfo leftInfo = _ectypeCommon.GetLeftStatistic(leftLeaderIndex);
        int tdamage = leftInfo.exportDamage;
        int hpSum = 0;
        foreach (PSBattleRole role in _listRightRole)
        {
            if (null == role)
            {
                continue;
            }
            hpSum += role.maxHp;
        }
        List<int> list = _dicChallengeCondition[challengeIndex];
        if ((tdamage * 1.0f / hpSum) > 0.0001f * list[1])
        {
            CompleteChallenge(challengeIndex);
        }
    }

    /** 战斗开始后X秒，敌方复活次数不少于Y次*/
    private void ChallengeStatisticType8(int challengeIndex)
    {
        // Sums revivals across every right role and completes at list[1] or more.
        int reviveNumSum = 0;
        foreach (PSBattleRole role in _listRightRole)
        {
            if (null == role)
            {
                continue;
            }
            reviveNumSum += role.totalReviveNum;
        }
        List<int> list = _dicChallengeCondition[challengeIndex];
        if (reviveNumSum >= list[1])
        {
            CompleteChallenge(challengeIndex);
        }
    }

    /** 战斗开始后X秒，我方总治疗量大于Y*/
    private void ChallengeStatisticType9(int challengeIndex)
    {
        // Total healing received by left slots must be strictly greater than list[1].
        int totalData = 0;
        for (int i = 0; i < _listLeftRole.Count; i++)
        {
            FightStatisticInfo leftInfo = _ectypeCommon.GetLeftStatistic(i);
            totalData += leftInfo.beCure;
        }
        List<int> list = _dicChallengeCondition[challengeIndex];
        if (totalData > list[1])
        {
            CompleteChallenge(challengeIndex);
        }
    }

    /** 战斗开始后X秒，主角输出伤害大于Y*/
    private void ChallengeStatisticType10(int challengeIndex)
    {
        // The current leader's damage dealt must be strictly greater than list[1].
        int leftLeaderIndex = _ectypeCommon.GetLeftLeaderIndex();
        FightStatisticInfo leftInfo = _ectypeCommon.GetLeftStatistic(leftLeaderIndex);
        int exportDamage = leftInfo.exportDamage;
        List<int> list = _dicChallengeCondition[challengeIndex];
        if (exportDamage > list[1])
        {
            CompleteChallenge(challengeIndex);
        }
    }

    /** 战斗开始后X秒，我方仍有角色存活*/
    private void ChallengeStatisticType11(int challengeIndex)
    {
        // Completes when at least one left role is still valid at the check time.
        bool isCompleted = true;
        foreach (PSBattleRole battler in _listLeftRole)
        {
            if (PSBattleRoleExtensions.Valid(battler))
            {
                isCompleted = false;
                break;
            }
        }
        if (!isCompleted)
        {
            CompleteChallenge(challengeIndex);
        }
    }

    /** 副本结束时，我方总治疗量大于X*/
    private void ChallengeStatisticType12(int challengeIndex)
    {
        // End-of-battle healing check, strictly greater than list[0].
        int totalData = 0;
        for (int i = 0; i < _listLeftRole.Count; i++)
        {
            FightStatisticInfo leftInfo = _ectypeCommon.GetLeftStatistic(i);
            totalData += leftInfo.beCure;
        }
        List<int> list = _dicChallengeCondition[challengeIndex];
        if (totalData > list[0])
        {
            CompleteChallenge(challengeIndex);
        }
    }

    /** 副本结束时，主角输出伤害大于X*/
    private void ChallengeStatisticType13(int challengeIndex)
    {
        // End-of-battle leader damage check, strictly greater than list[0].
        int leftLeaderIndex = _ectypeCommon.GetLeftLeaderIndex();
        FightStatisticInfo leftInfo = _ectypeCommon.GetLeftStatistic(leftLeaderIndex);
        int exportDamage = leftInfo.exportDamage;
        List<int> list = _dicChallengeCondition[challengeIndex];
        if (exportDamage > list[0])
        {
            CompleteChallenge(challengeIndex);
        }
    }

    /** 挑战成就完成, 存数剧并回调*/
    private void CompleteChallenge(int challengeIndex)
    {
        // Indexes are stored once, but On_CompleteChallenge fires on every call, including
        // repeats.
        if (!CsharpSingleton<ChallengeData>.Instance.CompleteChallenge.Contains(challengeIndex))
        {
            CsharpSingleton<ChallengeData>.Instance.CompleteChallenge.Add(challengeIndex);
        }
        if (On_CompleteChallenge != null)
        {
            On_CompleteChallenge(challengeIndex);
        }
    }
    #endregion

    #region 网络

    /** 网络超时*/
    private void OnNetTimeout(bool repeat, string msgName)
    {
        // Only repeat timeouts resend, and only the cached message whose response type name
        // matches msgName; nothing is resent before that message was sent.
        if (repeat)
        {
            if (msgName == typeof(msgFightEndRes).FullName && msgFightEnd != null)
            {
                NetMsg.Instance.Send(msgFightEnd);
                SceneCommon.Instance.ShowLoading<msgFightEndRes>(15);
            }
            else if (msgName == typeof(msgGuildNestFightEndRes).FullName && msgGuildNestFightEnd != null)
            {
                NetMsg.Instance.Send(msgGuildNestFightEnd);
                SceneCommon.Instance.ShowLoading<msgGuildNestFightEndRes>(15);
            }
            else if (msgName == typeof(msgWorldBossFightEndRes).FullName && msgWorldBossFightEnd != null)
            {
                NetMsg.Instance.Send(msgWorldBossFightEnd);
                SceneCommon.Instance.ShowLoading<msgWorldBossFightEndRes>(15);
            }
        }
    }

    /** 消息错误处理*/
    private void OnMsgError(msgErrorResult msg)
    {
        // Any error result opens a message box whose callback returns to the main city.
        SceneCommon.Instance.OpenMessageBox(CsharpSingleton<DataLoad>.Instance.GetClientTips("PSArenaControl1"), OnMsgBoxError, null);
    }

    /** 消息结束回调*/
    private void OnMsgBoxError(bool value, object param)
    {
        SceneCommon.Instance.LoadMainCity();
    }
    #endregion

    #region Unity3d
    /** 加载时预备数据*/
    protected override void Awake()
    {
        // Role lists and center points are taken in Awake, before any Start, and the per-slot
        // arrays are sized here.
        base.Awake();

        _ectypeCommon = CsharpSingleton<PSEctypeCommon>.Instance;

        _listLeftRole = _ectypeCommon.listLeftRole;
        _listRightRole = _ectypeCommon.listRightRole;
        _listLeftSummon = _ectypeCommon.listLeftCloneSummon;
        _listRightSummon = _ectypeCommon.listRightCloneSummon;
        _listLeftLeader = _ectypeCommon.listLeftLeader;
        _listRightSwitch = _ectypeCommon.listRightSwitch;
        InitCenterPoint();
        // Left ultimate flags, cut-in flags and both attack distance arrays hold 10 slots; boss
        // ultimate flags hold 4 groups by 11 positions.
        _isLeftUltraStates = new bool[10];
        _isLeftDrawingStates = new bool[10];
        _leftAttackDists = new float[10];
        _rightAttackDists = new float[10];
        _isRightUltimateStates = new bool[4, 11];

        // 网络超时
        SceneCommon.Instance.DelegateOnTimeout += OnNetTimeout;
        // Both handlers are removed in OnDestroy.
        MessageDispatcher.msgErrorResult += OnMsgError;
    }

    /** 初使化副本*/
    protected override void Start()
    {
        base.Start();
        // Order matters: groups are chosen before either side is set up, events are wired after
        // setup, and the FSM exists before the first state change.
        _ectypeType = PSBattleCommon.ectypeType;
        _mapInfo = _ectypeCommon.mapInfo;
        // 老大在末尾位置
        _leftLeaderNo = GetLeftLeaderNo();
        // 自动判定当前应从哪组怪开始进行战斗
        InitGroudId();
        InitBattlers();
        InitDefenders();
        // 连接事件
        ConnDelegate();
        // 初始化解锁的挑战条件
        if (_ectypeType == EctypeType.Challenge)
        {
            InitChallengeStatistic();
        }
        // Entering Run here starts the first march, and the countdown starts immediately, then
        // pauses in EnterRun until fighting.
        InitFSM();
        ChangeState(PSEctypeControl.State.Run);
        // 开始计时
        StartTiming();
        if (On_EnterEctype != null)
        {
            On_EnterEctype();
        }
        PlatformFactory.Analytics.StartLevel(_ectypeId);

    }

    /** 摧毁释放数据*/
    protected override void OnDestroy()
    {
        // SceneCommon may already be gone during teardown, so its handler is only removed when an
        // instance still exists.
        base.OnDestroy();
        // 断开事件
        DisConnDelegate();
        MessageDispatcher.msgErrorResult -= OnMsgError;
        if (null != SceneCommon.Instance)
        {
            SceneCommon.Instance.DelegateOnTimeout -= OnNetTimeout;
        }
    }

    protected override void Update()
    {
        base.Update();
        // While the inherited pause flag is set, neither time scale, death slowdown nor siege
        // updates run.
        if (_isPaused)
        {
            return;
        }
        UpdateTimeScale();
        UpdateDeathTimeScale();
        UpdateSiege();
    }

    /** 固定帧刷新*/
    protected override void FixedUpdate()
    {
        base.FixedUpdate();
        if (_isPaused)
        {
            return;
        }
        // The state machine and both center points advance on fixed ticks, so session-end timing
        // follows the physics step.
        _fsm.Update();
        UpdateLeftCenterPoint();
        UpdateRightCenterPoint();
    }
    #endregion
}
