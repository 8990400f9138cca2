/*
 * Holds inspector-configured per-skill camera curves, ultra pause times and loop action timings,
 * and indexes them by skill id in Awake. The getters treat a missing id differently:
 * GetLoopActTime and GetPreCurve return null, GetUltraCurve falls back to the default curve, and
 * GetUltraPauseTime returns 0. When an id appears more than once in an array, the first entry is
 * kept. Lookups made before Awake find empty dictionaries.
 */
using UnityEngine;
using System.Collections.Generic;

public class PSToolCurve : MonoBehaviour
{
    /// <summary>
    /// 默认曲线, 技能没有特别拉远镜头的话
    /// </summary>
    [SerializeField]
    AnimationCurve _defalutCurve;

    /// <summary>
    /// 必杀拉远镜头
    /// </summary>
    [SerializeField]
    UltraCurveInfo[] _ultraCurveInfos;

    /// <summary>
    /// 普攻拉远镜头
    /// </summary>
    [SerializeField]
    PreCurveInfo[] _preCurveInfos;

    /// <summary>
    /// 主动技能
    /// </summary>
    [SerializeField]
    AttackActInfo[] _attackActInfos;

    [SerializeField]
    AnimationCurve _bossDeathCurve;

    /// <summary>
    /// Filled only in Awake from the serialized arrays; each is keyed by skill id.
    /// </summary>
    Dictionary<int, LoopActTime> _dicLoopActTime = new Dictionary<int, LoopActTime>();
    Dictionary<int, AnimationCurve> _dicPreCurve = new Dictionary<int, AnimationCurve>();
    Dictionary<int, AnimationCurve> _dicUltraCurve = new Dictionary<int, AnimationCurve>();
    Dictionary<int, float> _dicUltraPauseTime = new Dictionary<int, float>();

    public AnimationCurve bossDeathCurve { get { return _bossDeathCurve; } }

    // 获取主动技能循环动作时间
    public LoopActTime GetLoopActTime(int skillId)
    {
        if (_dicLoopActTime.ContainsKey(skillId))
        {
            return _dicLoopActTime[skillId];
        }
        return null;
    }

    public AnimationCurve GetPreCurve(int skillId)
    {
        if (_dicPreCurve.ContainsKey(skillId))
        {
            return _dicPreCurve[skillId];
        }
        return null;
    }

    public AnimationCurve GetUltraCurve(int skillId)
    {
        if (_dicUltraCurve.ContainsKey(skillId))
        {
            return _dicUltraCurve[skillId];
        }
        // Skills with no ultra entry share the default curve instead of returning null.
        return _defalutCurve;
    }

    public float GetUltraPauseTime(int skillId)
    {
        if (_dicUltraPauseTime.ContainsKey(skillId))
        {
            return _dicUltraPauseTime[skillId];
        }
        return 0f;
    }

    void Awake()
    {
        // Both ultra dictionaries are built from the same array in separate passes, and each keeps
        // the first entry for a given id.
        foreach (var info in _ultraCurveInfos)
        {
            if (_dicUltraCurve.ContainsKey(info.skillId))
            {
                continue;
            }
            _dicUltraCurve.Add(info.skillId, info.curve);
        }
        foreach (var info in _ultraCurveInfos)
        {
            if (_dicUltraPauseTime.ContainsKey(info.skillId))
            {
                continue;
            }
            _dicUltraPauseTime.Add(info.skillId, info.ultraPauseTime);
        }
        foreach (var info in _preCurveInfos)
        {
            if (_dicPreCurve.ContainsKey(info.skillId))
            {
                continue;
            }
            _dicPreCurve.Add(info.skillId, info.curve);
        }

        foreach (var info in _attackActInfos)
        {
            if (_dicLoopActTime.ContainsKey(info.skillId))
            {
                continue;
            }
            _dicLoopActTime.Add(info.skillId, info.loopActTime);
        }
    }

    /// <summary>
    /// LoopActTime is a class, so the dictionary stores this same instance, and any change a caller
    /// makes to the returned object affects later lookups.
    /// </summary>
    [System.Serializable]
    public struct AttackActInfo
    {
        // 技能id
        public int skillId;
        // 动作时间
        public LoopActTime loopActTime;
    }

    [System.Serializable]
    public struct PreCurveInfo
    {
        // 技能id
        public int skillId;
        // 曲线
        public AnimationCurve curve;
    }

    /// <summary>
    /// One entry supplies both the ultra curve and its pause time for a single skill id.
    /// </summary>
    [System.Serializable]
    public struct UltraCurveInfo
    {
        // 技能id
        public int skillId;
        // 卡顿时间
        public float ultraPauseTime;
        // 曲线
        public AnimationCurve curve;
    }
}
