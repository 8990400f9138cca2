/*
 * Shows a confirmation popup with a main text and a second description text, offering either a
 * yes/no button pair or a single button. SetText fills both labels, chooses which buttons are
 * visible and stores the callback with an opaque parameter. The button handlers later hide the
 * popup and hand that same parameter back to the callback, with true or false.
 */
using UnityEngine;

public class MessageBosJewelYesNo : MonoBehaviour
{
    [SerializeField]
    private UILabel m_Label = null;
    [SerializeField]
    private UIButton m_ButtonYes = null;
    [SerializeField]
    private UIButton m_ButtonNo = null;
    [SerializeField]
    private UIButton m_Button = null;
    [SerializeField]
    private UILabel m_LabelDes = null;

    private object m_Param = null;
    public delegate void DelegateObject(bool yes, object param);
    public DelegateObject CallbackObject = null;

    public float lineHeight
    {
        // Line height is the font size plus the effective vertical spacing; with no label assigned
        // it falls back to 20.
        get { return (m_Label != null) ? (m_Label.fontSize + m_Label.effectiveSpacingY) : 20f; }
    }

    public void SetText(string text, string des, bool yesStyle, DelegateObject callback, object param)
    {
        m_Label.SetTextEx(text);
        m_LabelDes.SetTextEx(des);
        if (yesStyle)
        {
            m_ButtonYes.SetActiveEx(true);
            m_ButtonNo.SetActiveEx(true);
            m_Button.SetActiveEx(false);
        }
        else
        {
            m_ButtonYes.SetActiveEx(false);
            m_ButtonNo.SetActiveEx(false);
            m_Button.SetActiveEx(true);
        }
        CallbackObject = callback;
        m_Param = param;
    }

    /// <summary>
    /// 设置对齐，少于2行的文字居中对齐，大于2行的左对齐
    /// </summary>
    private void SetTextAlignByLines()
    {
        if (null == m_Label)
        {
            return;
        }
        // Example: a label 60 high with font size 24 and spacing 6 gives floor(60 / 30) = 2 lines,
        // so the text is left-aligned; a label 45 high gives 1 line and is centred.
        int lineNum = Mathf.FloorToInt(m_Label.height / lineHeight); // 计算行数
        if (lineNum > 1)
        {
            m_Label.alignment = NGUIText.Alignment.Left;
        }
        else
        {
            m_Label.alignment = NGUIText.Alignment.Center;
        }
    }

    public void OnButtonYes()
    {
        CsharpSingleton<GuideAgent>.Instance.EndGuide("Shop", "Buy");
        // The popup hides itself before the callback runs, so a callback that reopens it with new
        // text is not undone afterwards.
        this.SetActiveEx(false);
        if (CallbackObject != null)
        {
            CallbackObject(true, m_Param);
        }
    }

    public void OnButtonNo()
    {
        this.SetActiveEx(false);
        if (CallbackObject != null)
        {
            CallbackObject(false, m_Param);
        }
    }
}
