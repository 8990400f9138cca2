/*
 * Guild entry window that shows either the guild list or the own-guild panel, depending on
 * membership. OnEnable asks the server for the list when GuildID is 0, or for the guild info
 * otherwise, and hides both panels until a reply arrives. The reply handlers then show the
 * matching panel. Create, dismiss and quit replies each trigger a fresh request so the view
 * follows the new membership. Every subscription made in OnEnable is removed in OnDisable.
 */
using UnityEngine;

public class UI_Guild : UIForm 
{
    [SerializeField] UI_GuildList m_GuildList;
    [SerializeField] GameObject m_GuildRoot;

    void OnEnable()
    {
        CsharpSingleton<GuideAgent>.Instance.EnterModule("Guild");
        // A GuildID of 0 is treated as having no guild, so the list of guilds is requested.
        if (0 == CsharpSingleton<GuildData>.Instance.GuildID)
        {
            NetMsg.Instance.SendGuildList();
            m_GuildList.SetActiveEx(false);
            m_GuildRoot.SetActiveEx(false);
        }
        else
        {
            NetMsg.Instance.SendGuildRequest();
            m_GuildList.SetActiveEx(false);
            m_GuildRoot.SetActiveEx(false);
        }
        MessageDispatcher.msgCreateGuildRes += this.OnMsgCreate;
        MessageDispatcher.msgDestroyGuildRes += this.OnMsgDismiss;
        MessageDispatcher.msgQuitFromGuildRes += this.OnMsgExit;
        MessageDispatcher.msgGuildInfoRes += this.OnMsgGuildInfo;
        MessageDispatcher.msgGuildListRes += this.OnMsgGuildList;
    }

    void OnDisable()
    {
        CsharpSingleton<GuideAgent>.Instance.ExitModule("Guild");
        MessageDispatcher.msgCreateGuildRes -= this.OnMsgCreate;
        MessageDispatcher.msgDestroyGuildRes -= this.OnMsgDismiss;
        MessageDispatcher.msgQuitFromGuildRes -= this.OnMsgExit;
        MessageDispatcher.msgGuildInfoRes -= this.OnMsgGuildInfo;
        MessageDispatcher.msgGuildListRes -= this.OnMsgGuildList;
    }

    void OnMsgCreate(clientmsg.msgCreateGuildRes msg)
    {
        // After a guild is created the player is a member, so the guild info is requested instead
        // of the list.
        NetMsg.Instance.SendGuildRequest();
    }

    void OnMsgDismiss(clientmsg.msgDestroyGuildRes msg)
    {
        NetMsg.Instance.SendGuildList();
    }

    void OnMsgExit(clientmsg.msgQuitFromGuildRes msg)
    {
        NetMsg.Instance.SendGuildList();
    }

    void OnMsgGuildInfo(clientmsg.msgGuildInfoRes msg)
    {
        // The guide starts only while extra data slot 1 lacks the marker for that guide ID.
        string guideStr = PlayerData.Instance.GetExtraData(1);
        if (!guideStr.Contains("{43000}"))
        {
            CsharpSingleton<GuideAgent>.Instance.StartGuide(43000);
        }
        m_GuildList.SetActiveEx(false);
        m_GuildRoot.SetActiveEx(true);
        // The SelfApply collection is cleared whenever guild info arrives.
        CsharpSingleton<GuildData>.Instance.SelfApply.Clear();
    }

    void OnMsgGuildList(clientmsg.msgGuildListRes msg)
    {
        string guideStr = PlayerData.Instance.GetExtraData(1);
        if(!guideStr.Contains("{51000}"))
        {
            // Guide 51000 is recorded before the follow-up guide 51002 starts.
            CsharpSingleton<GuideAgent>.Instance.RecordGuide(51000);
            CsharpSingleton<GuideAgent>.Instance.StartGuide(51002);
        }
        m_GuildList.SetActiveEx(true);
        m_GuildRoot.SetActiveEx(false);
        
    }

    public void OnBtnClose()
    {
        CsharpSingleton<UIManager>.Instance.CloseUI(UIID);
    }
}
