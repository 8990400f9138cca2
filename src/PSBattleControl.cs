/*
 * Runs the shared battle loop for two sides, each kept as a list of main roles and a list of
 * summons. FixedUpdate ticks every enabled role through CustomUpdate unless paused. The per-side
 * helpers read or write arrays where index i stands for fight seq i + 1. Each seq is matched first
 * among valid main roles and then among valid summons. Summons are torn down by a coroutine that
 * waits out each role's death delay, and ultra moments scale game time along a curve. A frame
 * counter also asks left-side roles to recompute their power from time to time.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PSBattleControl : PauseObject
{
    public delegate void OverHandler(bool isWin);

    public delegate void TimeHandler(int time);

    public delegate void VoidHandler();

    public OverHandler On_Over;
    public VoidHandler On_EnterUltra;
    public VoidHandler On_ExitUltra;
    public TimeHandler On_ShowTime;

    protected PSMapInfo _mapInfo;
    protected PSBattleCamera _battleCamera;
    protected List<PSBattleRole> _listLeftRole;
    protected List<PSBattleRole> _listRightRole;
    protected List<PSBattleRole> _listLeftSummon;
    protected List<PSBattleRole> _listRightSummon;
    protected Transform _cameraTarget;
    protected Transform _leftCenterPoint;
    protected Transform _rightCenterPoint;
    protected int _curUltraId;
    protected bool _startTimeScale;
    protected float _ultraPauseTime;
    protected float _startScalePointTime;

    protected int _leftLeaderNo;
    protected float[] _leftAttackDists;
    protected float[] _rightAttackDists;
    protected bool[] _isLeftUltraStates;

    /// <summary>
    /// Frames counted since the last power check; _checkRandom is the frame count at which the next
    /// check fires.
    /// </summary>
    private int _checkCount = 0;
    private int _checkRandom = 900;

    protected virtual void Awake()
    {
        // A disabled component gets no Update or FixedUpdate calls from Unity, so the role loops
        // do not run until something enables it; the four role lists must be assigned by then.
        enabled = false;
        _battleCamera = FindObjectOfType<PSBattleCamera>();
        InitCheckPower();
    }

    protected virtual void Start()
    {
        CsharpSingleton<GuideAgent>.Instance.EnterModule("Battle");
        _cameraTarget = GetCameraTarget();
    }

    protected virtual void OnDestroy()
    {
        CsharpSingleton<GuideAgent>.Instance.ExitModule("Battle");
    }

    protected override void Update()
    {
        base.Update();
        UpdateCheckPower();
    }

    protected override void FixedUpdate()
    {
        base.FixedUpdate();
        // While paused no role is ticked. The order is left roles, right roles, left summons, then
        // right summons, and null or disabled entries are skipped.
        if (_isPaused) return;
        for (int i = 0; i < _listLeftRole.Count; i++)
        {
            if (null == _listLeftRole[i]) continue;
            if (_listLeftRole[i].enabled)
            {
                _listLeftRole[i].CustomUpdate();
            }
        }
        for (int i = 0; i < _listRightRole.Count; i++)
        {
            if (null == _listRightRole[i]) continue;
            if (_listRightRole[i].enabled)
            {
                _listRightRole[i].CustomUpdate();
            }
        }
        for (int i = 0; i < _listLeftSummon.Count; i++)
        {
            if (null == _listLeftSummon[i]) continue;
            if (_listLeftSummon[i].enabled)
            {
                _listLeftSummon[i].CustomUpdate();
            }
        }
        for (int i = 0; i < _listRightSummon.Count; i++)
        {
            if (null == _listRightSummon[i]) continue;
            if (_listRightSummon[i].enabled)
            {
                _listRightSummon[i].CustomUpdate();
            }
        }
    }

    /// <summary>
    /// A role is front row when no other non-null, valid role in the list has a lower seq. With
    /// seqs 1 (not valid), 2 and 3, the role at seq 2 is front row and seq 3 is not. A null or
    /// empty list gives false.
    /// </summary>
    protected bool IsFrontRow(PSBattleRole role, List<PSBattleRole> listRole)
    {
        if (ListHelper.IsNullOrEmpty(listRole)) return false;
        for (int i = listRole.Count, j = 0; j < i; j++)
        {
            if (null == listRole[j]) continue;
            if ((listRole[j].fightInfo.seq < role.fightInfo.seq) && listRole[j].Valid())
            {
                return false;
            }
        }
        return true;
    }

    protected bool AllDie(List<PSBattleRole> listRole)
    {
        // A null or empty list counts as all dead.
        if (ListHelper.IsNullOrEmpty(listRole)) return true;
        for (int i = listRole.Count, j = 0; j < i; j++)
        {
            if (listRole[j].Valid())
            {
                return false;
            }
        }
        return true;
    }

    protected int GetLeftLeaderNo()
    {
        return GetLeaderNo(_listLeftRole);
    }

    protected int GetRightLeaderNo()
    {
        return GetLeaderNo(_listRightRole);
    }

    protected int GetLeftLeaderSeq()
    {
        return GetLeaderSeq(_listLeftRole);
    }

    protected int GetRightLeaderSeq()
    {
        return GetLeaderSeq(_listRightRole);
    }

    protected PSBattleRole GetLeftRoleFromSeq(int seq)
    {
        return GetRoleFromSeq(seq, _listLeftRole, _listLeftSummon);
    }

    protected PSBattleRole GetRightRoleFromSeq(int seq)
    {
        return GetRoleFromSeq(seq, _listRightRole, _listRightSummon);
    }
    protected float[] GetLeftBaseAttackDists()
    {
        return GetBaseAttackDists(_listLeftRole, _listLeftSummon);
    }

    protected float[] GetRightBaseAttackDists()
    {
        return GetBaseAttackDists(_listRightRole, _listRightSummon);
    }

    protected void SetLeftFightAttackDists(float[] attackDists)
    {
        SetFightAttackDists(_listLeftRole, _listLeftSummon, attackDists);
    }

    protected void SetRightFightAttackDists(float[] attackDists)
    {
        SetFightAttackDists(_listRightRole, _listRightSummon, attackDists);
    }

    protected bool[] GetLeftDies()
    {
        return GetDies(_listLeftRole, _listLeftSummon);
    }

    protected bool[] GetRightDies()
    {
        return GetDies(_listRightRole, _listRightSummon);
    }

    /// <summary>
    /// Each summon gets its own IForceDie coroutine holding its own reference, so clearing both
    /// lists right after does not cancel the pending destroys. The clear only drops the summons
    /// from FixedUpdate ticking and seq lookups at once.
    /// </summary>
    protected void DestroyAllSummonClone()
    {
        int count = _listLeftSummon.Count;
        for (int i = 0; i < count; i++)
        {
            if (null == _listLeftSummon[i]) continue;
            StartCoroutine(IForceDie(_listLeftSummon[i]));
        }
        count = _listRightSummon.Count;
        for (int i = 0; i < count; i++)
        {
            if (null == _listRightSummon[i]) continue;
            StartCoroutine(IForceDie(_listRightSummon[i]));
        }
        _listLeftSummon.Clear();
        _listRightSummon.Clear();
    }

    /// <summary>
    /// Only summons on the owner's side that are PSBattleSummoner, are Valid and have this owner as
    /// roleOwner are forced to die. They stay in the list.
    /// </summary>
    protected void SummonDeathWhenOwnerDeath(PSBattleRole owner)
    {
        if (null == owner) return;
        if (owner.isLeftRole)
        {
            if (ListHelper.IsNullOrEmpty(_listLeftSummon)) return;
            for (int i = _listLeftSummon.Count, j = 0; j < i; j++)
            {
                if (!_listLeftSummon[j].Valid()) continue;
                PSBattleSummoner summoner = _listLeftSummon[j] as PSBattleSummoner;
                if (null == summoner) continue;
                if (summoner.roleOwner == owner)
                {
                    summoner.ForceDie();
                }
            }
        }
        else
        {
            if (ListHelper.IsNullOrEmpty(_listRightSummon)) return;
            for (int i = _listRightSummon.Count, j = 0; j < i; j++)
            {
                if (!_listRightSummon[j].Valid()) continue;
                PSBattleSummoner summoner = _listRightSummon[j] as PSBattleSummoner;
                if (null == summoner) continue;
                if (summoner.roleOwner == owner)
                {
                    summoner.ForceDie();
                }
            }
        }
    }

    /// <summary>
    /// Returns the list index of the first Leader. An empty list or one with no leader logs an
    /// error and returns 0, the same result as a leader at index 0.
    /// </summary>
    private int GetLeaderNo(List<PSBattleRole> listRole)
    {
        if (ListHelper.IsNullOrEmpty(listRole))
        {
            Debug.LogError("The list is null or empty.");
            return 0;
        }
        for (int i = listRole.Count, j = 0; j < i; j++)
        {
            if (null == listRole[j]) continue;
            if (listRole[j].fightInfo.roleType == RoleType.Leader)
            {
                return j;
            }
        }
        Debug.LogError("Can't find leader in this list");
        return 0;
    }

    /// <summary>
    /// Same search as GetLeaderNo, but it returns the leader's fight seq instead of its index.
    /// </summary>
    private int GetLeaderSeq(List<PSBattleRole> listRole)
    {
        if (ListHelper.IsNullOrEmpty(listRole))
        {
            Debug.LogError("The list is null or empty.");
            return 0;
        }
        for (int i = listRole.Count, j = 0; j < i; j++)
        {
            if (listRole[j].fightInfo.roleType == RoleType.Leader)
            {
                return listRole[j].fightInfo.seq;
            }
        }
        Debug.LogError("Can't find leader in this list");
        return 0;
    }

    /// <summary>
    /// Main roles are searched before summons and only Valid roles match, so an invalid main role
    /// never hides a valid summon with the same seq. When listRole is null or empty, summons are
    /// not searched at all.
    /// </summary>
    private PSBattleRole GetRoleFromSeq(int seq, List<PSBattleRole> listRole, List<PSBattleRole> listSummon)
    {
        if (ListHelper.IsNullOrEmpty(listRole))
        {
            return null;
        }
        int count = listRole.Count;
        for (int i = 0; i < count; i++)
        {
            if (!listRole[i].Valid()) continue;
            if (listRole[i].fightInfo.seq == seq)
            {
                return listRole[i];
            }
        }
        if (ListHelper.IsNullOrEmpty(listSummon))
        {
            return null;
        }
        count = listSummon.Count;
        for (int i = 0; i < count; i++)
        {
            if (!listSummon[i].Valid()) continue;
            if (listSummon[i].fightInfo.seq == seq)
            {
                return listSummon[i];
            }
        }
        return null;
    }

    private float[] GetBaseAttackDists(List<PSBattleRole> listRole, List<PSBattleRole> listSummon)
    {
        if (listRole == null)
        {
            return ArrayHelper.FloatEmpty;
        }
        // The array has twice as many slots as main roles, with slot i for seq i + 1: with 3 main
        // roles it covers seqs 1 to 6, and a seq with no valid role stays 0.
        int count = 2 * listRole.Count;
        float[] attackDists = new float[count];
        for (int i = 0; i < count; i++)
        {
            int seq = i + 1;
            PSBattleRole role = GetRoleFromSeq(seq, listRole, listSummon);
            attackDists[i] = (null != role) ? role.baseAttackDist : 0.0f;
        }
        return attackDists;
    }

    private void SetFightAttackDists(List<PSBattleRole> listRole, List<PSBattleRole> listSummon, float[] attackDists)
    {
        if (listRole == null)
        {
            return;
        }
        // The array length sets how many seqs are written, not the list size. attackDists[i] goes
        // to seq i + 1, and slots with no valid role are skipped.
        int count = attackDists.Length;
        for (int i = 0; i < count; i++)
        {
            int seq = i + 1;
            PSBattleRole role = GetRoleFromSeq(seq, listRole, listSummon);
            if (null != role)
            {
                role.fightAttackDist = attackDists[i];
            }
        }
    }

    private bool[] GetDies(List<PSBattleRole> listRole, List<PSBattleRole> listSummon)
    {
        // Uses the same two-slots-per-main-role layout as GetBaseAttackDists; result[i] is true
        // when the role found for seq i + 1 is not Valid.
        int count = 2 * listRole.Count;
        bool[] result = new bool[count];
        for (int i = 0; i < count; i++)
        {
            int seq = i + 1;
            PSBattleRole role = GetRoleFromSeq(seq, listRole, listSummon);
            result[i] = role.Valid() ? false : true;
        }
        return result;
    }

    private IEnumerator IForceDie(PSBattleRole role)
    {
        if (null == role) yield break;
        GameObject objRole = role.gameObject;
        // A role that is no longer Valid is destroyed at once. Otherwise ForceDie returns its
        // death delay, and the GameObject is destroyed after that many seconds of scaled time, as
        // WaitForSeconds counts it.
        if (!role.Valid())
        {
            if (null != objRole)
            {
                Destroy(objRole);
            }
            yield break;
        }
        float delay = role.ForceDie();
        yield return new WaitForSeconds(delay);
        if (null != objRole)
        {
            Destroy(role.gameObject);
        }
    }

    private Transform GetCameraTarget()
    {
        if (null == _battleCamera) return null;
        return _battleCamera.target;
    }

    /// <summary>
    /// Starts an ultra time-scale effect at normal game speed and records the GameTime from which
    /// UpdateTimeScale measures elapsed time.
    /// </summary>
    protected void StartTimeScale()
    {
        PauseController.ChangeTimeScale(PauseController.gameSpeed);
        _startTimeScale = true;
        _startScalePointTime = GameTime.time;
    }

    /// <summary>
    /// Restores normal game speed and stops UpdateTimeScale from changing it further.
    /// </summary>
    protected void StopTimeScale()
    {
        PauseController.ChangeTimeScale(PauseController.gameSpeed);
        _startTimeScale = false;
    }

    protected void UpdateTimeScale()
    {
        if (PauseController.isPausedGame) return;
        if (!_startTimeScale) return;
        // A zero duration is skipped so the division below never divides by zero.
        if (0.0f == _ultraPauseTime) return;
        // Arena and Wrestle battles take their curve from PSArenaCommon; every other ectype uses
        // PSEctypeCommon.
        bool isPS3Type = (PSBattleCommon.ectypeType == EctypeType.Arena) ||
            (PSBattleCommon.ectypeType == EctypeType.Wrestle);
        PSToolCurve toolCurve = isPS3Type ?
            CsharpSingleton<PSArenaCommon>.Instance.toolCurve : CsharpSingleton<PSEctypeCommon>.Instance.toolCurve;
        if (null == toolCurve) return;
        AnimationCurve animCurve = toolCurve.GetUltraCurve(_curUltraId);
        if (null == animCurve) return;
        // The curve is sampled at elapsed time over _ultraPauseTime, then multiplied by game
        // speed. With _ultraPauseTime 2, one second elapsed, a curve value of 0.2 at 0.5 and
        // gameSpeed 2, the scale becomes 0.4. Nothing clamps the sample, so after the duration the
        // curve is read past 1.
        float diffTime = GameTime.time - _startScalePointTime;
        PauseController.ChangeTimeScale(animCurve.Evaluate(diffTime / _ultraPauseTime) * PauseController.gameSpeed);
    }

    protected void InitCheckPower()
    {
        _checkCount = 0;
        // Integer Random.Range excludes its upper bound, so the first check fires after 300 to
        // 1199 Update calls.
        _checkRandom = UnityEngine.Random.Range(300, 1200);
    }

    protected void UpdateCheckPower()
    {
        // Counted once per Update. On reaching the threshold the counter resets, and later checks
        // come every 900 to 1799 frames.
        if (++_checkCount == _checkRandom)
        {
            _checkCount = 0;
            _checkRandom = UnityEngine.Random.Range(900, 1800);
            CalculateCheckPower();
        }
    }

    protected void CalculateCheckPower()
    {
        // Only left-side roles recompute their check power; right-side roles are not visited here.
        foreach (PSBattleRole role in _listLeftRole)
        {
            if (null == role) continue;
            role.CalculateCheckBasePower();
        }
    }
}
