using UnityEngine;

/// <summary>
/// One entry per ShowTextType. A later row with the same type replaces the earlier one.
/// </summary>
public class FightShowText
{
    /// <summary> 类目 </summary>
    public ShowTextType showTextType;
    /// <summary> 显示文本 </summary>
    public string showText;
    /// <summary> 显示图标 </summary>
    public string showIcon;
    /// <summary> buff图标 </summary>
    public string buffIcon;
    /// <summary> 是否向上 </summary>
    public bool isUp;
}
