/*
 * A popup of actions on one guild member picked from a list. Show stores the target and compares
 * the viewer's own office with the target's to turn on one of three button groups: chairman, vice
 * or normal. Each button callback hides all three groups and checks the viewer's rank again
 * against local guild data. It then either sends a network request (office change, kick or friend
 * request) and hides the popup, or shows a tip text. Kicking is refused inside two daily time
 * windows read from raid rule text, and adding a friend goes through a yes/no box whose callback
 * sends the request.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using clientmsg;

public class UI_GuildMemberOperator : MonoBehaviour
{

    #region RoomName
    [SerializeField]
    private UIButton m_ButtonVice;
    [SerializeField]
    private UIButton m_ButtonMember;
    [SerializeField]
    private GameObject m_ChairMan;
    [SerializeField]
    private GameObject m_Normal;
    [SerializeField]
    private GameObject m_Vice;
    
    #endregion

    #region PrivateField
    private GuildMember m_Target;
    /// <summary>
    /// Written only by OnBtnFriendMail, which resets it to false on every press before scanning the
    /// friend list.
    /// </summary>
    private bool isFriend = false;
    /// <summary>
    /// The two daily windows, A and B, in which kicking is refused; InitActivityTime reloads all
    /// four on every kick press.
    /// </summary>
    private TimeSpan StartTimeA;
    private TimeSpan EndTimeA;
    private TimeSpan StartTimeB;
    private TimeSpan EndTimeB;

    #endregion

    #region Interface
    public void Show(GuildMember target)
    {
        // The target is stored before the early returns, so callbacks see it even when the popup
        // is not shown because self is missing or is the target.
        m_Target = target;

        GuildMember self = CsharpSingleton<GuildData>.Instance.SelfMember;
        if (null == self)
        {
            return;
        }

        if (self == target)
        {
            return;
        }

        // The three office checks are independent ifs; a viewer office other than these three
        // changes no group, so the groups keep whatever state the last Show left.
        if (self.OfficeID == enumGuildPosition.enumGuildPosition_Member)
        {
            m_Vice.SetActiveEx(false);
            m_ChairMan.SetActiveEx(false);
            m_Normal.SetActiveEx(true);
        }
        // A president gets the demote button for a vice and the promote button for a plain member;
        // for any other target office both buttons keep their previous state.
        if (self.OfficeID == enumGuildPosition.enumGuildPosition_President)
        {
            if (m_Target.OfficeID == enumGuildPosition.enumGuildPosition_Vice)
            {
                m_ButtonMember.SetActiveEx(true);
                m_ButtonVice.SetActiveEx(false);
            }
            if (m_Target.OfficeID == enumGuildPosition.enumGuildPosition_Member)
            {
                m_ButtonMember.SetActiveEx(false);
                m_ButtonVice.SetActiveEx(true);
            }
            m_Vice.SetActiveEx(false);
            m_ChairMan.SetActiveEx(true);
            m_Normal.SetActiveEx(false);

        }
        if (self.OfficeID == enumGuildPosition.enumGuildPosition_Vice)
        {
            if (m_Target.OfficeID == enumGuildPosition.enumGuildPosition_Member)
            {
                m_Vice.SetActiveEx(true);
                m_ChairMan.SetActiveEx(false);
                m_Normal.SetActiveEx(false);
            }
            else
            {
                m_Vice.SetActiveEx(false);
            }
            // These two lines run after the branch above; m_Normal is switched on for a vice only
            // when the vice group is not shown.
            m_ChairMan.SetActiveEx(false);
            m_Normal.SetActiveEx(m_Target.OfficeID != enumGuildPosition.enumGuildPosition_Member);

        }
        // The popup is made visible only after the groups are set, and only when both early
        // returns were passed.
        this.SetActiveEx(true);

    }
    #endregion

    #region Callback
    /// <summary>
    /// The rank check is not done here; it runs in ChairmanYesNo once the player answers the box.
    /// </summary>
    public void OnBtnChairman()
    {
        m_Vice.SetActiveEx(false);
        m_ChairMan.SetActiveEx(false);
        m_Normal.SetActiveEx(false);
        SceneCommon.Instance.OpenMessageBoxYesNo(
            CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_GuildMember15"), 
            ChairmanYesNo);
    }

    /// <summary>
    /// value is the yes/no answer and parm is not read; on yes the viewer's office is read again at
    /// answer time, and only a president sends the transfer of the president office to the target's
    /// name.
    /// </summary>
    private void ChairmanYesNo(bool value, object parm)
    {
        if(value)
        {
            GuildMember self = CsharpSingleton<GuildData>.Instance.SelfMember;
            if (null == self)
            {
                return;
            }

            if (self.OfficeID == enumGuildPosition.enumGuildPosition_President)
            {
                this.SetActiveEx(false);
                NetMsg.Instance.SendGuildOfficeSet(m_Target.Name, enumGuildPosition.enumGuildPosition_President);
            }
            else
            {
                SceneCommon.Instance.ShowTips(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_GuildMember16"));
            }
        }
    }

    public void OnBtnVice()
    {
        m_Vice.SetActiveEx(false);
        m_ChairMan.SetActiveEx(false);
        m_Normal.SetActiveEx(false);

        GuildMember self = CsharpSingleton<GuildData>.Instance.SelfMember;
        if (null == self)
        {
            return;
        }

        // The level table row for the current guild level gives VPNumber, the cap on vice
        // chairmen; with no row the method returns silently, with the groups already hidden.
        GuildLevelup guildlevelup = CsharpSingleton<DataLoad>.Instance.GetGuildLevelup(CsharpSingleton<GuildData>.Instance.GuildLevel);
        if (guildlevelup == null)
            return;

        List<GuildMember> VPList = CsharpSingleton<GuildData>.Instance.ViceChairman;
        // The cap is checked before rank, so a non-president facing a full list sees tip 17, not
        // tip 18; e.g. with VPNumber 2 and two vices, any press shows tip 17.
        if (VPList.Count >= guildlevelup.VPNumber)
        {
            SceneCommon.Instance.ShowTips(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_GuildMember17"));
            return;
        }

        // Promotion needs a president viewer and a target not already vice; otherwise tip 18 is
        // shown.
        if (self.OfficeID == enumGuildPosition.enumGuildPosition_President &&
            m_Target.OfficeID != enumGuildPosition.enumGuildPosition_Vice)
        {
            this.SetActiveEx(false);
            NetMsg.Instance.SendGuildOfficeSet(m_Target.Name, enumGuildPosition.enumGuildPosition_Vice);
        }
        else
        {
            SceneCommon.Instance.ShowTips(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_GuildMember18"));
        }
    }

    public void OnBtnMember()
    {
        // Unlike OnBtnVice, the null check runs before the groups are hidden, so with no self
        // member the groups stay visible.
        GuildMember self = CsharpSingleton<GuildData>.Instance.SelfMember;
        if (null == self)
        {
            return;
        }

        m_Vice.SetActiveEx(false);
        m_ChairMan.SetActiveEx(false);
        m_Normal.SetActiveEx(false);

        if (self.OfficeID == enumGuildPosition.enumGuildPosition_President &&
            m_Target.OfficeID == enumGuildPosition.enumGuildPosition_Vice)
        {
            this.SetActiveEx(false);
            NetMsg.Instance.SendGuildOfficeSet(m_Target.Name, enumGuildPosition.enumGuildPosition_Member);
        }
        else
        {
            SceneCommon.Instance.ShowTips(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_GuildMember18"));
        }
    }

    public void OnBtnKick()
    {
        GuildMember self = CsharpSingleton<GuildData>.Instance.SelfMember;
        if (null == self)
        {
            return;
        }

        m_Vice.SetActiveEx(false);
        m_ChairMan.SetActiveEx(false);
        m_Normal.SetActiveEx(false);

        InitActivityTime();
        TimeSpan time;
        // Builds the time of day from the hour, minute and second of the current time; e.g.
        // 12:30:45 becomes 12:30:45. With window A set to 12:00:00–13:00:00 that press falls
        // inside it, since both ends are inclusive, so tip 19 is shown and nothing is sent.
        time = new TimeSpan(DateTimeHelper.Now.Hour, DateTimeHelper.Now.Minute, DateTimeHelper.Now.Second);
        if (((time >= StartTimeA && time <= EndTimeA) || (time >= StartTimeB && time <= EndTimeB)))
        {
            SceneCommon.Instance.ShowTips(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_GuildMember19"));
            return;
        }
        
        // The office enum values are compared as integers: the kick is sent only when the viewer's
        // value is strictly less than the target's, so equal offices get tip 18.
        if ((int)self.OfficeID < (int)m_Target.OfficeID)
        {
            this.SetActiveEx(false);
            NetMsg.Instance.SendGuildKick(m_Target.Name);
        }
        else
        {
            SceneCommon.Instance.ShowTips(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_GuildMember18"));
        }
    }

    void InitActivityTime()
    {
        StartTimeA = GetActivityTime(CsharpSingleton<DataLoad>.Instance.GetRaidRuleText("RaidTime1"));
        EndTimeA = GetActivityTime(CsharpSingleton<DataLoad>.Instance.GetRaidRuleText("RaidTime2"));
        StartTimeB = GetActivityTime(CsharpSingleton<DataLoad>.Instance.GetRaidRuleText("RaidTime3"));
        EndTimeB = GetActivityTime(CsharpSingleton<DataLoad>.Instance.GetRaidRuleText("RaidTime4"));
    }

    /// <summary>
    /// Parses the text into integers and uses the first three as hours, minutes and seconds; e.g.
    /// [19,30,0] gives 19:30:00, and any further values are ignored.
    /// </summary>
    public TimeSpan GetActivityTime(string str)
    {
        if (StringHelper.IsNullOrBlank(str))
        {
            Debug.LogError("The time info is null!");
        }
        int[] vs = JsonHelper.ToIntArray(str);
        if(vs.Length<3)
        {
            Debug.LogError("CSV was wrong");
        }
        TimeSpan timeOfToday = new TimeSpan(vs[0], vs[1], vs[2]);
        return timeOfToday;
        
    }

    public void OnBtnFriendMail()
    {
        if (null == m_Target)
        {
            return;
        }
        isFriend = false;
        m_Vice.SetActiveEx(false);
        m_ChairMan.SetActiveEx(false);
        m_Normal.SetActiveEx(false);
        // Friends are matched by exact name with Equals; every match closes the guild UI, sets the
        // GuildMail flag and opens mail addressed to the target's name.
        foreach (KeyValuePair<int, Friend> kv in CsharpSingleton<FriendData>.Instance.m_FriendList)
        {
            if (kv.Value.Name.Equals(m_Target.Name))
            {
                CsharpSingleton<UIManager>.Instance.CloseUI(UIFlag.UI_Guild);
                CsharpSingleton<GlobalSet>.Instance.GuildMail = true;
                SceneCommon.Instance.OpenUI(UIFlag.UI_Mail, m_Target.Name);
                isFriend = true;
            }
        }
        // Tip 20 is shown only when no friend's name matched the target.
        if (isFriend == false)
        {
            SceneCommon.Instance.ShowTips(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_GuildMember20"));
        }
    }

    /// <summary>
    /// Chat opens without checking friendship, and it sets the same GuildMail flag as the mail
    /// button.
    /// </summary>
    public void OnBtnFriendChat()
    {
        if (null == m_Target)
        {
            return;
        }
        m_Vice.SetActiveEx(false);
        m_ChairMan.SetActiveEx(false);
        m_Normal.SetActiveEx(false);
        CsharpSingleton<GlobalSet>.Instance.GuildMail =true;
        SceneCommon.Instance.OpenUI(UIFlag.UI_Chat, m_Target.Name);
    }

    public void OnBtnClose()
    {
        this.SetActiveEx(false);
    }

    public void OnBtnIntroAdd()
    {
        m_Vice.SetActiveEx(false);
        m_ChairMan.SetActiveEx(false);
        m_Normal.SetActiveEx(false);

        // The friend count is checked against the configured FriendMax first, then existing
        // friendship by name; only when both pass does the confirmation box open.
        if (CsharpSingleton<FriendData>.Instance.m_FriendList.Count >=
            CsharpSingleton<DataLoad>.Instance.enumValue("FriendMax"))
        {
            SceneCommon.Instance.ShowTips(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_GuildMember21"));
            return;
        }

        if (CsharpSingleton<FriendData>.Instance.IsFriendFromName(m_Target.Name))
        {
            SceneCommon.Instance.ShowTips(CsharpSingleton<DataLoad>.Instance.GetClientTips("UIChat9"));
            return;
        }

        SceneCommon.Instance.OpenMessageBoxYesNo(
            CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_GuildMember22"), 
            SendRequestYesNo);
    }

    /// <summary>
    /// On yes, sends the add-friend request for the target's name with 0 as its second argument,
    /// and shows tip 23 right after sending, without waiting for a reply.
    /// </summary>
    private void SendRequestYesNo(bool value, object param)
    {
        if (value)
        {
            if (m_Target != null)
            {
                NetMsg.Instance.SendRequestAddFriend(m_Target.Name, 0);
                SceneCommon.Instance.ShowTips(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_GuildMember23"));
            }
        }
    }
    #endregion
}
