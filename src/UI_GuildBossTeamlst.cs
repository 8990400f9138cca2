/*
 * Shows the guild boss raid team list, made of a header and a grid. The header holds the local
 * player's name, level, head, frame, role logo and hero power, plus a team count against the
 * maximum, and the grid holds one icon per team from GuildData. While enabled, the list polls the
 * server for teams and rebuilds itself whenever GuildData raises RefreshGuildBossTeam. Icon
 * buttons open the team detail panel or, after a yes/no prompt and a local cooldown check, send a
 * join request. The server's answer arrives in AckEnterGuildBossTeam, which switches to the
 * joined-team view when the team is known locally.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using clientmsg;

public class UI_GuildBossTeamlst : MonoBehaviour {

    [SerializeField]
    UI_GuildBossTeamGrid m_Grid;
    [SerializeField]
    UILabel _LabelName;
    [SerializeField]
    UILabel _LabelLevel;
    [SerializeField]
    UILabel m_LabelMaxTeam;
    [SerializeField]
    UITexture _SpriteHead;
    [SerializeField]
    UITexture _HeadFrame;
    [SerializeField]
    UILabel m_LabelPowerSelf;

    [SerializeField]
    UI_BossTeamDetail m_BossTeamDetail;
    [SerializeField]
    UI_BossTeamAlreadyJoin m_TeamJoin;
    [SerializeField]
    UI_GuildBossTeamlst m_GuildBossLst;

    [SerializeField]
    UISprite m_SpriteLogoMine;

    /// <summary>
    /// Team chosen in BtnJoin, held until the confirmation box calls ReqEnterTeam.
    /// </summary>
    uint TeamID;

    Dictionary<JobLocationType, string> m_DicLogoName = new Dictionary<JobLocationType, string> { 
        {JobLocationType.Cure , "nai"},{ JobLocationType.Magic , "mo"},{ JobLocationType.Physical , "gong"},{ JobLocationType.Defend , "dun"}                 
    };

    #region Func
    /// <summary>
    /// Subscribing here and unsubscribing in OnDisable means only an active list rebuilds on
    /// refresh events, and a destroyed one leaves no handler behind in the singleton.
    /// </summary>
    void OnEnable()
    {
        CsharpSingleton<GuildData>.Instance.RefreshGuildBossTeam += RefreshThisPage;
    }

    void OnDisable()
    {
        CsharpSingleton<GuildData>.Instance.RefreshGuildBossTeam -= RefreshThisPage;
    }

    /// <summary>
    /// 初始化玩家自己显示
    /// </summary>
    public void InitSelf()
    {
        _LabelName.SetTextEx(PlayerData.Instance.Name);
        _LabelLevel.SetTextEx("[f7c411]Lv[-]" + PlayerData.Instance.Level.ToString());
        // Shows the number of teams in GuildData against the RaidTeamMax rule; for example, 3
        // teams and a rule of 10 read as 3/10, with the two numbers colored green and red.
        m_LabelMaxTeam.SetTextEx("[4eff00]" + CsharpSingleton<GuildData>.Instance.m_DicGuildBossTeam.Count.ToString() + "[-]/[ff2400]" +CsharpSingleton<DataLoad>.Instance.GetRaidRuleNum("RaidTeamMax") + "[-]");
        _SpriteHead.SetTextureEx(CsharpSingleton<PSLoadPrefab>.Instance.GetIcon(CsharpSingleton<DataLoad>.Instance.GetPlayerIcon(PlayerData.Instance.Head)), true);

        CHero Personal = PlayerData.Instance.GetMasterEctype();
        // Without a master hero the method stops here, so the role logo, frame and power keep
        // their earlier values.
        if (Personal == null)
            return;

        m_SpriteLogoMine.SetSpriteEx(m_DicLogoName[Personal.JobLoaction], false);

        string myFrame = CsharpSingleton<DataLoad>.Instance.GetHeadFrameName(PlayerData.Instance.HeadFrame);
        if (StringHelper.Valid(myFrame))
        {
            _HeadFrame.SetActiveEx(true);
            _HeadFrame.SetTextureEx(CsharpSingleton<PSLoadPrefab>.Instance.GetIcon(myFrame), false);
        }
        else
            _HeadFrame.SetActiveEx(false);

        //玩家副本内英雄战力
        CHero temp = PlayerData.Instance.CloneMasterEctype();
        if (temp == null)
            return;

        m_LabelPowerSelf.SetTextEx(temp.Power.ToString());
    }

    public void Init()
    {
        InitSelf();

        m_Grid.SetActiveEx(true);
        // With no teams the grid is hidden, but it is still initialised with the empty collection.
        if (CsharpSingleton<GuildData>.Instance.m_DicGuildBossTeam.Count == 0)
            m_Grid.SetActiveEx(false);

        m_Grid.Init(CsharpSingleton<GuildData>.Instance.m_DicGuildBossTeam.Values, OnItemInit);
    }

    void Update()
    {
        // Asks the server for the team list once every 300 frames, which is about every five
        // seconds at 60 fps.
        if (Time.frameCount % 300 == 0)
            NetMsg.Instance.ReqGuildBossRaidTeamList();
    }

    /// <summary>
    /// Both callbacks are set before icon.Init, so they are in place by the time the icon is
    /// populated.
    /// </summary>
    void OnItemInit(UI_BossRainIcon icon, GuildBossTeam data)
    {
        icon.DelegateBtnDetail = BtnDetail;
        icon.DelegateBtnJoin = BtnJoin;

        icon.Init(data);
    }

    public void BtnDetail(List<clientmsg.toUserPVPFightData> lst)
    {
        // An empty member list opens nothing.
        if (lst.Count == 0)
            return;

        m_BossTeamDetail.SetActiveEx(true);
        m_BossTeamDetail.Init(lst);
    }

    public void BtnJoin(uint id)
    {
        TeamID = id;
        SceneCommon.Instance.OpenMessageBoxYesNo(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_GuildBossTeamlst1"), ReqEnterTeam, null);
    }

    void ReqEnterTeam(bool value, object parm)
    {
        // Choosing No in the box does nothing.
        if (value)
        {
            // A timestamp stored in PlayerPrefs under the player's name blocks joining until
            // RaidKickCd seconds have passed, and with no stored value the request goes out at
            // once. Example: a stored time 100 seconds ago with a RaidKickCd of 60 sends the
            // request, while 30 seconds ago shows the wait tip.
            if (string.IsNullOrEmpty(PlayerPrefs.GetString(PlayerData.Instance.Name)))
                NetMsg.Instance.ReqEnterGuildBossTeam(TeamID);
            else if ((DateTimeHelper.Now - DateTimeHelper.Parse(PlayerPrefs.GetString(PlayerData.Instance.Name))).TotalSeconds > CsharpSingleton<DataLoad>.Instance.GetRaidRuleNum("RaidKickCd"))
                NetMsg.Instance.ReqEnterGuildBossTeam(TeamID);
            else
                SceneCommon.Instance.ShowTips(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_GuildBossTeamlst2"));
        }
    }

    #endregion

    #region Msg
    public void AckEnterGuildBossTeam(clientmsg.msgAckEnterGuildBossTeam msg)
    {
        if (msg.result == msgAckEnterGuildBossTeam.Result.Result_Succ)
        {
            // On success, an empty local team table means nothing is switched. Otherwise the
            // joined team, looked up by its int-cast ID, decides between showing the joined view
            // and rebuilding the list.
            if (CsharpSingleton<GuildData>.Instance.m_DicGuildBossTeam.Count == 0)
                return;

            if (CsharpSingleton<GuildData>.Instance.m_DicGuildBossTeam.ContainsKey((int)msg.team_id))
            {
                m_TeamJoin.Init(CsharpSingleton<GuildData>.Instance.m_DicGuildBossTeam[(int)msg.team_id]);
                m_GuildBossLst.SetActiveEx(false);
                m_TeamJoin.SetActiveEx(true);
            }
            else
            {
                m_GuildBossLst.Init();
                m_GuildBossLst.SetActiveEx(true);
                m_TeamJoin.SetActiveEx(false);
            }
        }
        // Any result other than the three handled here produces no feedback.
        if (msg.result == msgAckEnterGuildBossTeam.Result.Result_Fail_NumLimit)
        {
            SceneCommon.Instance.ShowTips(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_GuildBossTeamlst3"));
        }
        if (msg.result == msgAckEnterGuildBossTeam.Result.Result_Fail_NotExist)
        {
            SceneCommon.Instance.ShowTips(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_GuildBossTeamlst4"));
        }
    }

    /// <summary>
    /// Handler for GuildData's refresh event; it reruns the full Init, including the header.
    /// </summary>
    void RefreshThisPage()
    {
        Init();
    }

    #endregion
}
