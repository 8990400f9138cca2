/*
 * Hosts the guild boss raid team screen and switches between the team list and the joined-team
 * view in response to server replies. It subscribes to chat and team messages when enabled and
 * unsubscribes when disabled, so its handlers run only while the screen is active. Leaving or
 * being kicked writes the current time under the player's name in PlayerPrefs, which the creation
 * dialog reads to enforce its cooldown. It also shows the latest guild chat line until ten seconds
 * pass without a new one.
 */
using UnityEngine;
using clientmsg;
public class UI_BossRainTeam : UIForm
{
    [SerializeField]
    private UI_BossRaidTeamCreat m_CreatTeam;
    [SerializeField]
    private UI_GuildBossTeamlst m_GuildBossLst;
    [SerializeField]
    private UI_BossTeamAlreadyJoin m_TeamJoin;
    [SerializeField]
    private UILabel m_LabelChat;

    /// <summary>
    /// Every enable starts on the list view. The list is built with Init when cached teams exist,
    /// otherwise with InitSelf.
    /// </summary>
    private void OnEnable()
    {
        ChatData.DelegateChat += OnMsgChat;
        MessageDispatcher.msgAckCreatGuildBossTeam += AckCreatGuildBOSSRaidTeam;
        MessageDispatcher.msgAckExitGuildBossTeam += AckExitGuildBossTeam;
        MessageDispatcher.msgNotifyKickGuildBossTeam += NotifyKick;
        MessageDispatcher.msgAckEnterGuildBossTeam += AckEnterTeam;
        if (CsharpSingleton<GuildData>.Instance.m_DicGuildBossTeam.Count != 0)
        {
            m_GuildBossLst.Init();
        }
        else
        {
            m_GuildBossLst.InitSelf();
        }
        
        m_TeamJoin.SetActiveEx(false);
        m_GuildBossLst.SetActiveEx(true);
    }

    private void OnDisable()
    {
        ChatData.DelegateChat -= OnMsgChat;
        MessageDispatcher.msgAckCreatGuildBossTeam -= AckCreatGuildBOSSRaidTeam;
        MessageDispatcher.msgAckExitGuildBossTeam -= AckExitGuildBossTeam;
        MessageDispatcher.msgNotifyKickGuildBossTeam -= NotifyKick;
        MessageDispatcher.msgAckEnterGuildBossTeam -= AckEnterTeam;
    }

    /// <summary>
    /// exData must be a boxed uint team id for the cast to succeed. When it is given, the form
    /// immediately asks to enter that team, and the reply arrives through AckEnterTeam.
    /// </summary>
    public override void OnShowForm(object exData)
    {
        if (exData != null)
        {
            NetMsg.Instance.ReqEnterGuildBossTeam((uint)(exData));
        }
    }

    /// <summary>
    /// Time of the last guild chat message, in realtimeSinceStartup seconds. Update hides the chat
    /// label once more than 10 seconds have passed since then.
    /// </summary>
    private float time;
    void Update()
    {
        if (Time.realtimeSinceStartup - time > 10f)
        {
            m_LabelChat.SetActiveEx(false);
        }
    }

    /// <summary>
    /// Init runs before the dialog is shown, so the name field is pre-filled each time it opens.
    /// </summary>
    public void Creat()
    {
        m_CreatTeam.Init();
        m_CreatTeam.SetActiveEx(true);
    }

    /// <summary>
    /// On success, the joined view is shown only if the new team is already in the cached team
    /// dictionary; otherwise the view stays as it is. Each failure result shows its own tip.
    /// </summary>
    private void AckCreatGuildBOSSRaidTeam(msgAckCreateGuildBossTeam msg)
    {
        if (msg.result == msgAckCreateGuildBossTeam.Result.Result_Succ)
        {
            if (CsharpSingleton<GuildData>.Instance.m_DicGuildBossTeam.ContainsKey((int)msg.team_id))
            {
                m_TeamJoin.Init(CsharpSingleton<GuildData>.Instance.m_DicGuildBossTeam[((int)msg.team_id)]);
                m_GuildBossLst.SetActiveEx(false);
                m_TeamJoin.SetActiveEx(true);
            }
        }
        if (msg.result == msgAckCreateGuildBossTeam.Result.Result_Fail_NumLimit)
        {
            SceneCommon.Instance.ShowTips(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_BossRainTeam1"));
        }
        if (msg.result == msgAckCreateGuildBossTeam.Result.Result_Fail_TimeLimit)
        {
            SceneCommon.Instance.ShowTips(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_BossRainTeam2"));
        }
        if (msg.result == msgAckCreateGuildBossTeam.Result.Result_Fail_AlreayIn)
        {
            SceneCommon.Instance.ShowTips(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_BossRainTeam3"));
        }
    }

    public void Close()
    {
        CsharpSingleton<UIManager>.Instance.CloseUI(UIID);
    }

    /// <summary>
    /// Returns to the list, clears the stored team id and name, and records the leave time that
    /// starts the creation cooldown.
    /// </summary>
    private void AckExitGuildBossTeam(msgAckExitGuildBossTeam msg)
    {
        m_GuildBossLst.Init();
        m_GuildBossLst.SetActiveEx(true);
        m_TeamJoin.SetActiveEx(false);
        CsharpSingleton<GuildData>.Instance.GuildBossTeamID = 0;
        CsharpSingleton<GuildData>.Instance.GuildBossTeamName = string.Empty;
        PlayerPrefs.SetString(PlayerData.Instance.Name, DateTimeHelper.Now.ToString());
    }

    /// <summary>
    /// Only guild channel messages are shown. The "Sender:Content" text is cut to its first 70
    /// characters plus "....." when longer, so 75 characters become 70 plus five dots, while
    /// exactly 70 are shown unchanged.
    /// </summary>
    private void OnMsgChat(ChatMsg msg)
    {
        if (msg.Type == enumChatType.ENUM_CHATTYPE_GUILD)
        {
            time = Time.realtimeSinceStartup;
            m_LabelChat.SetActiveEx(true);
            string chat = msg.Sender + ":" + msg.Content;
            char[] chatarray = chat.ToCharArray();
            string chatx = string.Empty;
            if (chatarray.Length > 70)
            {
                for (int i = 0; i < 70; i++)
                {
                    chatx += (chatarray[i]).ToString();
                }
                chatx += ".....";
            }
            else
            {
                for (int i = 0; i < chatarray.Length; i++)
                {
                    chatx += (chatarray[i]).ToString();
                }
            }
            m_LabelChat.SetTextEx(chatx);
        }
    }

    public void BtnChat()
    {
        SceneCommon.Instance.OpenUI(UIFlag.UI_Chat, "Guild");
    }

    /// <summary>
    /// Enter replies are handled by the list component.
    /// </summary>
    private void AckEnterTeam(msgAckEnterGuildBossTeam msg)
    {
        m_GuildBossLst.AckEnterGuildBossTeam(msg);
    }

    /// <summary>
    /// Does the same reset as leaving, plus a tip. The kick time is recorded too, so the creation
    /// cooldown applies.
    /// </summary>
    private void NotifyKick(msgNotifyBeKickGuildBossTeam msg)
    {
        SceneCommon.Instance.ShowTips(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_BossRainTeam4"));
        PlayerPrefs.SetString(PlayerData.Instance.Name, DateTimeHelper.Now.ToString());
        m_GuildBossLst.Init();
        m_GuildBossLst.SetActiveEx(true);
        m_TeamJoin.SetActiveEx(false);
        CsharpSingleton<GuildData>.Instance.GuildBossTeamID = 0;
        CsharpSingleton<GuildData>.Instance.GuildBossTeamName = string.Empty;
    }
}
