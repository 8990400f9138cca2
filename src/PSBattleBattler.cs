/*
 * A battle role built on PSBattleRole that adds siege damage scaling, ultra and drawing state
 * entry, and a waypoint team run. TeamMove asks _wayLine for the pass points, keeps them in
 * _teamMovePoss with _teamMoveCount as the next index, and switches to TeamRun. EnterTeamRun then
 * starts a self-rescheduling chain of NextTeamRunPos hops plus an Arrive callback, UpdateTeamRun
 * steers toward _teamMovePos each frame, and ExitTeamRun cancels both timers. Travel times assume
 * a speed of 4 units per second.
 */
using UnityEngine;

/// <summary>
/// 战斗的本方，需要实现复活
/// </summary>
public class PSBattleBattler:PSBattleRole
{
    /// <summary>
    /// 队伍移动的帧数
    /// </summary>
    protected int _teamMoveCount = 0;
    /// <summary>
    /// 队伍当前需要前往的目标点
    /// </summary>
    protected Vector3 _teamMovePos;

    /// <summary>
    /// 队伍移动的各个点
    /// </summary>
    protected Vector3[] _teamMovePoss;

    /// <summary>
    /// 初始化属性
    /// </summary>
    /// <param name="cPlayer"></param>
    protected override void InitJobProperty(CPlayer cPlayer)
    {
        base.InitJobProperty(cPlayer);
        //攻城战中，如果是疯魔属性，那么必须改变属性，这里将角色伤害搞成2倍
        if (_isLeftRole && PSBattleCommon.ectypeType == EctypeType.Siege && CsharpSingleton<SiegeData>.Instance.IsCrayModel)
        {
            // The percent is in ten-thousandths, so a value of 10000 gives 1 + 0.0001 * 10000 = 2
            // and damage doubles; this applies only to roles with _isLeftRole set, in siege, with
            // the crazy model on.
            _finalDamageRatio = 1 + 0.0001f * CsharpSingleton<SiegeData>.Instance.crazyPlayerAddDamagePercent;
        }
     }
	/// <summary>
    /// 判断角色数据是否按PVP方式加载
    /// </summary>
    protected bool IsLoadRoleDataFromPvp()
    {
        // An explicit _loadRoleDataFromType overrides the battle's _isPVP flag; only None falls
        // back to it.
        if (_loadRoleDataFromType == LoadRoleDataFromType.None)//如果this没设置
        {
            return _isPVP;
        }
        else if (_loadRoleDataFromType == LoadRoleDataFromType.Pvp)//如果this设置的pvp,当然就是true,
        {
            return true;
        }
        else if (_loadRoleDataFromType == LoadRoleDataFromType.Pve)//如果this设置的pve,当然是false,
        {
            return false;
        }
        return  false;//None
    }

    /// <summary>
    /// 兵队移动，按帧移动，到达目标后自动停止,经过的点通过AI获得
    /// </summary>
    /// <param name="pos">目标位置</param>
    /// <param name="offset">偏移的角度</param>
    public float TeamMove(Vector3 pos, float offset)
    {
        ExitBattleState();
        // Element 0 is skipped and index 1 becomes the first target, so the path must hold at
        // least two points or the next line throws.
        _teamMovePoss = _wayLine.GetPassPoss(_logicPos, pos, offset);
        _teamMovePos = _teamMovePoss[1];
        _teamMoveCount = 1;
        ChangeState(State.TeamRun);
        // The returned value is the expected travel time at 4 units per second, e.g. a 20-unit
        // path gives 5 seconds.
        return (_wayLine.GetDistance(_teamMovePoss) / 4f);
    }

    /// <summary>
    /// 玩法六
    /// </summary>
    public void EnterDrawingState()
    {
        UseUltraMp();
        ChangeState(State.Drawing);
    }

    public void EnterUltra()
    {
        _isUltraSkill = true;
        //直接使用大招，大招扣蓝,
        UseUltraMp();
        ChangeState(State.TryAttack);
    }

    /// <summary>
    /// 获取gm保存的暂停时间
    /// </summary>
    /// <returns>The ultra pause time.</returns>
    public float GetUltraPauseTime()
    {
        float pauseTime = 0f;
        Skill skill = CsharpSingleton<DataLoad>.Instance.GetSkill(GetUltraId());
        if (skill != null)
        {//前置方式
            pauseTime += GetAnimLength(GetPreAttackAnimName(skill.skillActType));
        }

        pauseTime += _toolCurve.GetUltraPauseTime(GetUltraId());
        return pauseTime;
    }

    /// <summary>
    /// 移动到所有路点
    /// </summary>
    protected void NextTeamRunPos()
    {
        if (_teamMoveCount >= _teamMovePoss.Length)
            return;

        _teamMovePos = _teamMovePoss[_teamMoveCount++];
        LogicLookAt(_teamMovePos);
        // The delay before the next hop is the To2D distance at 4 units per second, e.g. 8 units
        // gives 2 seconds, so the target switches about when this leg is done.
        float v = Vector2.Distance(_logicPos.To2D(), _teamMovePos.To2D()) / 4f;
        GameInvoke(NextTeamRunPos, v, _updateType);
    }

    protected override void UpdateState()
    {
        base.UpdateState();
        if (_state == State.TeamRun)
        {
            BehaveUpdatePos();
            BehaveUpdateQua();
        }
    }

    protected override void EnterWin()
    {
        base.EnterWin();
        PlayAnim("Win", 1f);
    }

    protected override void EnterTeamRun()
    {
        base.EnterTeamRun();
        float moveTime = _wayLine.GetDistance(_teamMovePoss) / 4f;
        // Arrive is scheduled 0.1 s before the full travel time, e.g. 5 s becomes 4.9 s.
        moveTime -= 0.1f;//到达略微提前
        GameInvoke("Arrive", moveTime, _updateType);
        PlayAnim("Run", 1f);
        NextTeamRunPos();
    }

    protected override void UpdateTeamRun()
    {
        base.UpdateTeamRun();
        LogicMoveTo(_teamMovePos);
    }

    protected override void ExitTeamRun()
    {
        base.ExitTeamRun();
        CancelGameInvoke(NextTeamRunPos);
        CancelGameInvoke("Arrive");
        //行走状态移动到战斗状态，相距很近的情况，需要设置攻击开始CD，
        InitAttackCD();
    }
}
