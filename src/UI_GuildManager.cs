/*
 * Guild settings panel for the description, the apply toggles and the minimum applicant level.
 * Init fills it from GuildData. OnBtnClose validates the input, sends only the values that changed
 * to the server, then hides the panel. Any failed check shows a tip and keeps the panel open.
 */
using UnityEngine;

public class UI_GuildManager : MonoBehaviour
{
    [SerializeField]
    UIInput m_InputDescribe;
    [SerializeField]
    UIToggle m_ToggleApply;             //开关申请
    [SerializeField]
    UIToggle m_ToggleFast;              //快速开始
    [SerializeField]
    UIInput m_InputLvLimit;

	
    public void Init()
    {
        this.SetActiveEx(true);
        m_InputDescribe.value = CsharpSingleton<GuildData>.Instance.GuildDescribe;
        m_InputLvLimit.value = CsharpSingleton<GuildData>.Instance.GuildApplyLvLimit.ToString();
        if (StringHelper.IsNullOrBlank(m_InputDescribe.value))
        {
            m_InputDescribe.defaultText = CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_GuildManager1");
        }
        // The two toggles start as opposites of Limit. Only the apply toggle is read back on
        // close.
        m_ToggleApply.value= CsharpSingleton<GuildData>.Instance.Limit;
        m_ToggleFast.value = !CsharpSingleton<GuildData>.Instance.Limit;
    }

    public void OnBtnClose()
    {
        // A description longer than 60 characters is rejected before the word-block check, and
        // nothing is sent.
        if (m_InputDescribe.value.Length > 60)
        {
            SceneCommon.Instance.ShowTips(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_GuildManager2"));
            return;
        }
        string wordblock = CsharpSingleton<DataLoad>.Instance.MatchWordBlock(m_InputDescribe.value);
        if (!StringHelper.IsNullOrBlank(wordblock))
        {
			SceneCommon.Instance.ShowTips(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_GuildManager3") + "[" + wordblock + "]");
			return;
        }
        // Each setting is checked and sent on its own. If the level check later returns, the
        // description and apply limit may already have been sent.
        if(m_InputDescribe.value!=CsharpSingleton<GuildData>.Instance.GuildDescribe)
        {
            NetMsg.Instance.SendGuildDescribe(m_InputDescribe.value);
        }
        if(m_ToggleApply.value!=CsharpSingleton<GuildData>.Instance.Limit)
        {
            NetMsg.Instance.SendGuildApplyLimit(m_ToggleApply.value);
        }
        // The check compares strings, so "05" against a stored 5 counts as a change. OnSubmit
        // reduces such input to its plain number.
        if(m_InputLvLimit.value!=CsharpSingleton<GuildData>.Instance.GuildApplyLvLimit.ToString())
        {
            // A limit equal to MaxLevel is accepted. A higher one is refused, with a tip that
            // names MaxLevel.
            if (IntHelper.Parse(m_InputLvLimit.value) <= CsharpSingleton<DataLoad>.Instance.enumValue("MaxLevel"))
                NetMsg.Instance.SendGuildApplyLvLimit((uint)IntHelper.Parse(m_InputLvLimit.value));
            else
            {
                SceneCommon.Instance.ShowTips(StringHelper.FormatEx(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_GuildManager4"), CsharpSingleton<DataLoad>.Instance.enumValue("MaxLevel")));
                return;
            }
        }

        this.SetActiveEx(false);
    }

    public void OnSubmit()
    {
        // The parse and ToString round trip turns input like "007" into "7".
        m_InputLvLimit.value = IntHelper.Parse(m_InputLvLimit.value).ToString();
    }
}
