/*
 * Shows the team the player has joined: its title, member count, a grid of members, a start button
 * for the leader, and a per-member action panel. Init copies the team into GuildData as the team
 * id, name, raid team id and player list. RefreshThisPage re-runs Init from GuildData's cached
 * dictionary whenever GuildData signals a change, and falls back to the team list if the team is
 * gone. Confirmation dialogs come before friend requests, kicks and leaving. Server replies,
 * re-login and the enter-dungeon event are handled through subscriptions held only while enabled.
 */
using UnityEngine;
using clientmsg;
using System.Collections.Generic;
public class UI_BossTeamAlreadyJoin : MonoBehaviour {

    [SerializeField]
    private UILabel m_LabelTittle;
    [SerializeField]
    private UILabel m_LabelMaxNum;
    [SerializeField]
    private UI_JoinTeamGrid1 m_Grid;
    [SerializeField]
    private UI_GuildBossTeamlst m_GuildBossLst;
    [SerializeField]
    private GameObject m_OperaLeader;
    [SerializeField]
    private GameObject m_OperaNormal;
    [SerializeField]
    private GameObject m_BtnStart;

    /// <summary>
    /// Copies of the last team passed to Init. Kick, leave and challenge use these instead of
    /// re-reading GuildData.
    /// </summary>
    private string TeamName = string.Empty;
    private int TeamID;
    private int PlayerCount;
    private int LeaderID;
    /// <summary>
    /// Member chosen in the grid, kept for the later friend, kick and chat actions.
    /// </summary>
    private toUserPVPFightData PlayerInfo;

    /// <summary>
    /// Records the quit time under the player's name, the same key the creation dialog reads for
    /// its cooldown.
    /// </summary>
    private void OnApplicationQuit()
    {
        PlayerPrefs.SetString(PlayerData.Instance.Name, DateTimeHelper.Now.ToString());
    }

    void OnEnable()
    {
        CsharpSingleton<GuildData>.Instance.RefreshGuildBossTeamAllReadyJoin += RefreshThisPage;
        CsharpSingleton<GuildData>.Instance.On_EnterEctype += On_EnterEctype;
        MessageDispatcher.msgAckKickGuildBossTeamMember += AckKickGuildBoss;
        MessageDispatcher.ClientInit += ReLogin;
    }
    void OnDisable()
    {
        CsharpSingleton<GuildData>.Instance.RefreshGuildBossTeamAllReadyJoin -= RefreshThisPage;
        CsharpSingleton<GuildData>.Instance.On_EnterEctype -= On_EnterEctype;
        MessageDispatcher.msgAckKickGuildBossTeamMember -= AckKickGuildBoss;
        MessageDispatcher.ClientInit -= ReLogin;
    }
    /// <summary>
    /// Null data leaves every field and label unchanged.
    /// </summary>
    public void Init(GuildBossTeam data)
    {
        if (data == null)
        {
            return;
        }
        TeamID = (int)data.team_id;
        LeaderID = (int)data.leader_id;

        // Only the team leader sees the start button.
        m_BtnStart.SetActiveEx(data.leader_id == PlayerData.Instance.RoleID);

        TeamName = data.team_name;
        CsharpSingleton<GuildData>.Instance.GuildBossTeamID = (uint)TeamID;
        CsharpSingleton<GuildData>.Instance.GuildBossTeamName = TeamName;
        m_LabelTittle.SetTextEx(data.team_name);
        PlayerCount = data.userdata.Count;
        m_LabelMaxNum.SetTextEx("[4eff00]" + data.userdata.Count.ToString() + "[-]/"
            + "[ff2400]" + CsharpSingleton<DataLoad>.Instance.GetRaidRuleNum("RaidMember").ToString() + "[-]");
        // OnItemInit is called for each member cell to wire its exit and player callbacks before
        // the cell initialises.
        m_Grid.Init(data.userdata, OnItemInit);

        CsharpSingleton<GuildData>.Instance.RaidTeamId = TeamID;
        CsharpSingleton<GuildData>.Instance.ListRaidPlayer = data.userdata;

    }

    private void OnItemInit(UI_GuildBossRainTeamJoin icon, clientmsg.toUserPVPFightData data)
    {
        icon.DelegateExitTeam = BtnExit;
        icon.DelegateBtnPlayer = BtnPlayer;
        icon.Init(data, TeamID);
    }

    /// <summary>
    /// PlayerInfo is stored even when null, so a null selection clears it. The leader panel or the
    /// normal panel is shown depending on whether the current player leads the team.
    /// </summary>
    private void BtnPlayer(toUserPVPFightData data)
    {
        PlayerInfo = data;
        if (data == null)
        {
            return;
        }
        m_OperaLeader.SetActiveEx(LeaderID == PlayerData.Instance.RoleID);
        m_OperaNormal.SetActiveEx(LeaderID != PlayerData.Instance.RoleID);
    }

    /// <summary>
    /// Refuses when the friend list already holds FriendMax entries; otherwise it closes both
    /// panels and asks for confirmation.
    /// </summary>
    public void AddFriend()
    {
        if (CsharpSingleton<FriendData>.Instance.m_FriendList.Count >= CsharpSingleton<DataLoad>.Instance.enumValue("FriendMax"))
        {
            SceneCommon.Instance.ShowTips(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_Friend3"));
            return;
        }
        this.m_OperaLeader.SetActiveEx(false);
        this.m_OperaNormal.SetActiveEx(false);
        SceneCommon.Instance.OpenMessageBoxYesNo(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_Friend4"), SendRequestYesNo);
    }

    /// <summary>
    /// Sends the request by the selected member's name and confirms with a tip. PlayerInfo is
    /// checked again because the dialog is answered later.
    /// </summary>
    void SendRequestYesNo(bool value,object param)
    {
        if (value && PlayerInfo != null)
        {
            NetMsg.Instance.SendRequestAddFriend(PlayerInfo.charinfo.name, (int)RequestType.RequestType_Player);
            SceneCommon.Instance.ShowTips(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_Friend8"));
        }
    }

    public void Kick()
    {
        m_OperaLeader.SetActiveEx(false);
        m_OperaNormal.SetActiveEx(false);
        SceneCommon.Instance.OpenMessageBoxYesNo(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_BossTeamAlreadyJoin1"), SendKinckYesNo);
    }

    /// <summary>
    /// Uses the team id from Init and the member selected when the panel was opened.
    /// </summary>
    void SendKinckYesNo(bool value,object parm)
    {
        if (value == true)
        {
            NetMsg.Instance.SnedKickGuildBossMember(TeamID, (int)PlayerInfo.charinfo.charid);
        }
    }

    public void BtnChat()
    {
        if (PlayerInfo == null)
        {
            return;
        }
        m_OperaLeader.SetActiveEx(false);
        m_OperaNormal.SetActiveEx(false);
        SceneCommon.Instance.OpenUI(UIFlag.UI_Chat, PlayerInfo.charinfo.name);
    }

    /// <summary>
    /// Only the success and not-member results produce a tip.
    /// </summary>
    private void AckKickGuildBoss(msgAckKickGuildBossTeamMember msg)
    {
        if (msg.result == msgAckKickGuildBossTeamMember.Result.Result_Succ)
        {
            SceneCommon.Instance.ShowTips(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_BossTeamAlreadyJoin2"));
        }
        if (msg.result == msgAckKickGuildBossTeamMember.Result.Result_Fail_NotMember)
        {
            SceneCommon.Instance.ShowTips(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_BossTeamAlreadyJoin3"));
        }
    }

    public void CloseOpera()
    {
        m_OperaLeader.SetActiveEx(false);
        m_OperaNormal.SetActiveEx(false);
    }

    public void BtnExit()
    {
        SceneCommon.Instance.OpenMessageBoxYesNo(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_BossTeamAlreadyJoin4"), SendReqExitYesNo);
    }

    void SendReqExitYesNo(bool value, object parm)
    {
        if (value == true)
        {
            NetMsg.Instance.ReqLeaveGuildBossTream((uint)TeamID);
        }
    }

    /// <summary>
    /// Runs on GuildData's refresh event. If the team id is no longer cached, this view hides
    /// itself and the list is rebuilt and shown.
    /// </summary>
    private void RefreshThisPage()
    {
        if (CsharpSingleton<GuildData>.Instance.m_DicGuildBossTeam.ContainsKey(TeamID))
        {
            Init(CsharpSingleton<GuildData>.Instance.m_DicGuildBossTeam[TeamID]);
        }
        else
        {
            m_GuildBossLst.Init();
            this.SetActiveEx(false);
            m_GuildBossLst.SetActiveEx(true);
        }
    }
    //队伍邀请
    public void SendTeam()
    {
        // Sets the guild tip flag and stores the team id and name in GuildData around opening the
        // guild chat window.
        CsharpSingleton<GuildData>.Instance.CanShowGuildTip = true;
        SceneCommon.Instance.OpenUI(UIFlag.UI_Chat, "Guild");
        CsharpSingleton<GuildData>.Instance.GuildBossTeamName = TeamName;
        CsharpSingleton<GuildData>.Instance.GuildBossTeamID = (uint)TeamID;
    }

    /// <summary>
    /// Blocks the fight request until the member count from the last Init reaches RaidMemberLimit.
    /// For example, 3 members with a limit of 4 shows the tip with 4.
    /// </summary>
    public void BtnChallenge()
    {
        if (PlayerCount < CsharpSingleton<DataLoad>.Instance.GetRaidRuleNum("RaidMemberLimit"))
        {
            SceneCommon.Instance.ShowTips(StringHelper.FormatEx(
            CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_BossTeamAlreadyJoin5"),
            CsharpSingleton<DataLoad>.Instance.GetRaidRuleNum("RaidMemberLimit")));
            return;
        }
        NetMsg.Instance.SendGuildBossTeamFight(CsharpSingleton<GuildData>.Instance.RaidTeamId);
    }

    /// <summary>
    /// Looks up the dungeon from RaidEctypeId, hides the scene UI, loads its map, increments
    /// BossTime and drops this team from the cache. If the dungeon id is not found, nothing
    /// happens.
    /// </summary>
    void On_EnterEctype()
    {
        Ectype ectype = CsharpSingleton<DataLoad>.Instance.GetEctype(CsharpSingleton<GuildData>.Instance.RaidEctypeId);
        if (ectype == null)
        {
            return;
        }
        SceneCommon.Instance.Hide();

        CsharpSingleton<GlobalSet>.Instance.EctypeId = ectype.ectypeId;
        SceneCommon.Instance.LoadEctype(ectype.mapResourse);

        ++CsharpSingleton<GuildData>.Instance.BossTime;
        CsharpSingleton<GuildData>.Instance.m_DicGuildBossTeam.Remove((int)TeamID);
    }

    /// <summary>
    /// On ClientInit while this view is enabled, the stored team id and name are cleared and the
    /// main city is reloaded.
    /// </summary>
    void ReLogin(ClientInit msg)
    {
        CsharpSingleton<GuildData>.Instance.GuildBossTeamID = 0u;
        CsharpSingleton<GuildData>.Instance.GuildBossTeamName = string.Empty;
        SceneCommon.Instance.LoadMainCity();
    }
}
