using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

/// <summary> 特效 </summary>
public class SkillFx
{
    /// <summary> 特效名称，唯一 </summary>
    public string name;
    // <summary> 路径 </summary>
    public string path;
    /// <summary> 持续时间（秒） </summary>
    public float life;
    /// <summary> 类型 </summary>
    public FxType fxType;
    /// <summary> 开始挂点 </summary>
    public string initBindPoint;
    /// <summary> 结束类型 </summary>
    public string endBindPoint;
    /// <summary> 飞行速度 </summary>
    public float flySpeed;
    /// <summary> 开始延时 </summary>
    public float startDelay;
    /// <summary> 相对偏移 </summary>
    public Vector3 relativeOffset;
    /// <summary> 绝对偏移 </summary>
    public Vector3 absoluteOffset;
    /// <summary> 特效开始时触发的特效 </summary>
    public string startTriggerFxName;
    /// <summary> 特效结束时触发的特效 </summary>
    public string endTriggerFxName;
    /// <summary> 特效音效 </summary>
    public string soundName;
}
