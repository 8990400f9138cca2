using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;


/// <summary>
/// One row of the status table, keyed by id. Every time field is a millisecond column scaled to
/// seconds, so 1500 becomes 1.5. listAttributeInfo keeps only the numbered attribute slots whose
/// index is above zero, in slot order.
/// </summary>
public class Status
{
    /// <summary>
    /// 空用的Buff数据
    /// </summary>
    public readonly static Status EmptyObject = new Status();

    /// <summary>
    /// isShowDamage is set only when its column text is exactly "1". listSpecial falls back to
    /// ZeroIntList when its column parses to null or empty; listSpecialStr gets no fallback.
    /// </summary>
    public int id;
    /// <summary> 状态名称 </summary>
    public string name;
    /// <summary> 特效名称 </summary>
    public string effectName;
    /// <summary> 状态类型 </summary>
    public BuffType statusType;
    /// <summary> 是否无视免疫 </summary>
    public bool isIgnoreImmune;
    /// <summary> 是否显示伤害字体 </summary>
    public bool isShowDamage;
    /// <summary> 持续时间（秒） </summary>
    public float duration = 0;
    /// <summary> 持续时间叠加值（秒） </summary>
    public float durationAdd = 0;
    /// <summary> 初始延迟(秒) </summary>
    public float startDelay;
    /// <summary> 周期时间（秒） </summary>
    public float interval;
    /// <summary>
    /// 公式类型
    /// 1：攻击
    /// 2：治疗
    /// </summary>
    public FormulaType formulaType;
    /// <summary>
    /// 清除类型
    /// </summary>
    public ClearType clearType;
    /// <summary> 最大叠加次数 </summary>
    public int maxOverlayNum;
    /// <summary> 叠加类型 </summary>
    public OverlayType overlayType;

    /// <summary> 作用和生效的时机类型</summary>
    public TriggerType workTriggerType;
    /// <summary> 作用和生效的时机条件</summary>
    public List<int> listWorkTriggerCondition;
    /// <summary> 状态产生时，或能持续状态时执行一次技能ID </summary>
    public ObscuredInt executeTriggerSkillId;
    /// <summary> 状态结束执行的技能ID </summary>
    public ObscuredInt endTriggerSkillId;

    /// <summary> 伤害百分比 </summary>
    public ObscuredInt damagePercent;
    /// <summary> 固定值伤害 </summary>
    public ObscuredInt damageValue;
    /// <summary> 真实伤害 </summary>
    public ObscuredInt damageReal;
    /// <summary> 伤害百分比叠加值 </summary>
    public ObscuredInt damagePercentAdd;
    /// <summary> 固定值伤害叠加值 </summary>
    public ObscuredInt damageValueAdd;
    /// <summary> 真实伤害叠加值 </summary>
    public ObscuredInt damageRealAdd;

    /// <summary> 状态属性加减列表 </summary>
    public List<AttributeInfo> listAttributeInfo = new List<AttributeInfo>();
    /// <summary> 特殊效果的列表 </summary>
    public List<int> listSpecial;
    /// <summary> 特殊效果的列表 </summary>
    public List<string> listSpecialStr;
}
