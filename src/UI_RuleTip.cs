/*
 * Shows rule text in an NGUI text list, one list entry per line. If a GlobalTag is set in the
 * editor, Start looks the text up through DataLoad and turns literal backslash-n pairs into line
 * breaks. Init replaces the list contents and AddText appends to it; both ignore blank input.
 */
using UnityEngine;

public class UI_RuleTip : MonoBehaviour
{
    [SerializeField] UITextList m_TextList;

    /// <summary>
    /// 枚举表的GlobalTag列对应的值，如果当前Text不为空（优先级低于代码添加信息）
    /// </summary>
    [SerializeField] string m_EnumGlobalTag;

    void Start()
    {
        if (StringHelper.Valid(m_EnumGlobalTag))//如果填写了
        {
            string tips = DataLoad.Instance.enumText(m_EnumGlobalTag);
            if (StringHelper.Valid(tips))
            {
                Init(tips.Replace("\\n", "\n"));
            }
        }
    }

    /// <summary>
    /// 初始化文本信息
    /// </summary>
    /// <param name="text"></param>
    public void Init(string text)
    {
        // Blank input returns before Clear, so the existing text stays.
        if (StringHelper.IsNullOrBlank(text))
        {
            return;
        }
        m_TextList.Clear();
        AddText(text);
    }
    //添加文本
    public void AddText(string text)
    {
        if (StringHelper.IsNullOrBlank(text))
        {
            return;
        }

        // Carriage return and newline are separate split characters, so text with CRLF endings
        // adds an empty entry between each pair of lines.
        string[] strList = text.Split('\r','\n');
        
        foreach(string str in strList)
        {
            m_TextList.Add(str);
        }
        
    }
    //清空文本
    public void ClearText()
    {
        if(null != m_TextList)
        {
            m_TextList.Clear();
        }
    }

    /// <summary>
    /// 隐藏自己
    /// </summary>
    public void OnHideTouch()
    {
        this.SetActiveEx(false);
    }
} 
