/*
 * Decides when an AI skill fires by checking the skill's aiType against its listAiCondition values
 * on each Use call and counting successful uses. Time comes from the PauseTimer but leaves out the
 * spans between Pause and Resume, so paused periods do not count toward a delay. Init must come
 * first, because Reset and every time read use the timer it stores.
 */
using System.Collections.Generic;

/// <summary>
/// AI技能触发信息（时间单位毫秒，血量比例单位万分比）
/// </summary>
public class AiSkillInfo
{
    private PauseTimer _pauseTimer;
    private Skill _skill;
    private float _startTime;
    private float _lastUseTime;
    private float _pauseTimePoint;
    private float _totalPauseTime;
    private bool _isPause;
    private int _useCount;

    /// <summary>
    /// Effective clock: frozen at the pause point while paused, minus all finished pauses; paused
    /// at 10 s and resumed at 14 s, a fixedTime of 20 reads 16.
    /// </summary>
    private float time
    {
        get { return (_isPause ? _pauseTimePoint : _pauseTimer.fixedTime) - _totalPauseTime; }
    }

    public void Init(PauseTimer pauseTimer, Skill skill)
    {
        _pauseTimer = pauseTimer;
        _skill = skill;
        Reset();
    }

    public void Reset()
    {
        _isPause = false;
        _totalPauseTime = 0f;
        // Delays run from here, and Interval also counts its first wait from here.
        _startTime = _pauseTimer.fixedTime;
        _lastUseTime = _startTime;
        _useCount = 0;
    }

    public void Pause()
    {
        if (_isPause)
        {
            return;
        }
        _isPause = true;
        _pauseTimePoint = _pauseTimer.fixedTime;
    }

    public void Resume()
    {
        if (!_isPause)
        {
            return;
        }
        _isPause = false;
        _totalPauseTime += _pauseTimer.fixedTime - _pauseTimePoint;
    }

    // hpPercent：当前血量比例（0~1），lossHp：已损失血量，param：受击时为暴击类型
    public bool Use(float hpPercent, int lossHp, object param)
    {
        List<int> cond = _skill.listAiCondition;
        // Most types read only the first entry, which is taken as 0 when the list is empty.
        int first = cond.Count > 0 ? cond[0] : 0;
        bool isUse = false;
        switch (_skill.aiType)
        {
            case AIType.Interval:
                isUse = time - _lastUseTime >= 0.001f * first;
                break;
            case AIType.Moment:
                isUse = _useCount == 0 && time - _startTime >= 0.001f * first;
                break;
            case AIType.MultiTime:
                // Each entry is the next threshold, so the Multi types fire at most once per
                // entry.
                isUse = _useCount < cond.Count && time - _startTime >= 0.001f * cond[_useCount];
                break;
            case AIType.HpPercent:
                isUse = _useCount == 0 && hpPercent <= 0.0001f * first;
                break;
            case AIType.HpInterval:
                // Fires once per further step of lost fraction: with 2500, the first use needs 25%
                // lost and the second 50%; one call fires at most once, however many steps were
                // crossed.
                isUse = first > 0 && 1f - hpPercent >= 0.0001f * first * (_useCount + 1);
                break;
            case AIType.MultiHpPercent:
                isUse = _useCount < cond.Count && hpPercent <= 0.0001f * cond[_useCount];
                break;
            case AIType.DropHp:
                isUse = _useCount == 0 && lossHp >= first;
                break;
            case AIType.MultiDropHp:
                isUse = _useCount < cond.Count && lossHp >= cond[_useCount];
                break;
            case AIType.BeDamage:
            case AIType.Death:
            case AIType.Dodge:
                isUse = true;
                break;
            case AIType.BeCrit:
                isUse = param is CritType && (CritType)param != CritType.None;
                break;
            case AIType.BePhyCrit:
                isUse = param is CritType && (CritType)param == CritType.Phy;
                break;
            case AIType.BeMagCrit:
                isUse = param is CritType && (CritType)param == CritType.Mag;
                break;
        }
        if (isUse)
        {
            _useCount++;
            _lastUseTime = time;
        }
        return isUse;
    }
}
