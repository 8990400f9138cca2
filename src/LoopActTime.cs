/// <summary>
/// One action in three phases: began, loop, ended. The phase end points are measured from the start
/// of the action. For example, 0.2/1.0/0.3 ends the phases at 0.2, 1.2 and 1.5, which is also
/// allDuration.
/// </summary>
[System.Serializable]
public class LoopActTime
{
    /// <summary>
    /// 前段持续时间
    /// </summary>
    public float beganDuration;

    /// <summary>
    /// 循环段持续时间
    /// </summary>
    public float loopDuration;

    /// <summary>
    /// 结束段持续时间
    /// </summary>
    public float endedDuration;

    /// <summary>
    /// 动作总时长
    /// </summary>
    public float allDuration { get { return beganDuration + loopDuration + endedDuration; } }

    /// <summary>
    /// 结束前段结束时间点
    /// </summary>
    public float beganTimeFinishPoint { get { return beganDuration; } }

    /// <summary>
    /// 结束循环段结束时间点
    /// </summary>
    public float loopTimeFinishPoint { get { return beganDuration + loopDuration; } }

    /// <summary>
    /// 结束结束段结束时间点
    /// </summary>
    public float endednTimeFinishPoint { get { return beganDuration + loopDuration + endedDuration; } }
}
