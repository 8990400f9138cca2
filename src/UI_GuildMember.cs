/*
 * Drives the guild main panel. It renders guild summary figures and the member list from the
 * GuildData singleton, shows action buttons according to the local player's office, and keeps both
 * in step with server messages. OnEnable renders first through InitBase and InitMember, then
 * subscribes the handlers that OnDisable removes. Most handlers update GuildData locally or re-run
 * InitBase and InitMember. InitMember sorts members and passes their names to the UI_LoopGrid base
 * through Init, and OnItemInit resolves each name back to a GuildMember, adding a top-three employ
 * rank. Update checks the pet, sign and chat tips every fifth frame and refreshes the impeachment
 * countdown every frame.
 */
using clientmsg;
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 公会成员展示界面
/// </summary>
public class UI_GuildMember : UI_LoopGrid<Cell_GuildMember, string> {
    [SerializeField]
    private UILabel m_LabelName;
    [SerializeField]
    private UILabel m_LabelLevel;
    [SerializeField]
    private UILabel m_LabelMember;
    [SerializeField]
    private UISprite m_ExpBar;
    [SerializeField]
    private NumTip m_ApplyNum;
    [SerializeField]
    private NumTip m_RewardNum;
    [SerializeField]
    private UILabel m_LabelDescribe;
    [SerializeField]
    private UI_GuildMemberOperator m_MemberOperator;
    [SerializeField]
    private UI_GuildSign m_GuildSign;
    [SerializeField]
    private UI_GuildManager m_GuildManager;
    [SerializeField]
    private UI_GuildApply m_GuildApply;
    [SerializeField]
    private UI_GuildNest m_GuildNest;
    [SerializeField]
    private UIPlayTween m_UIPlayTween;
    [SerializeField]
    private UI_RuleTip m_Rule;
    [SerializeField]
    private UILabel m_LabelRes;
    [SerializeField]
    private UILabel m_LabelDkp;
    [SerializeField]
    private GameObject m_PetTip;
    [SerializeField]
    private GameObject m_SignTip;
    [SerializeField]
    private UILabel m_labelExp;
    [SerializeField]
    private GameObject m_GuildDesGobj;
    [SerializeField]
    private GameObject m_ObjBtnGuildManager;
    [SerializeField]
    private GameObject m_ObjBtnGuildApply;
    [SerializeField]
    private GameObject m_ObjBtnGuildLevelUp;
    [SerializeField]
    private GameObject m_ObjBtnGuildSign;
    [SerializeField]
    private GameObject m_ObjBtnImpeach;

    [SerializeField]
    private GameObject m_ChatTip;
    [SerializeField]
    private UI_GuildLevelUP m_LevelUp;
    [SerializeField]
    private GameObject m_AuctionPanel;

    [SerializeField]
    private UILabel m_LabelImpeach;

    /// <summary>
    /// Office display names, indexed by the integer value of enumGuildPosition in OnMsgOffice. The
    /// five entries cover values 0 through 4, and the last two use the same tip key.
    /// </summary>
    private readonly string[] OfficeName = new string [] {
        CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_GuildMember1"),
        CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_GuildMember2"),
        CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_GuildMember3"),
        CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_GuildMember4"),
        CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_GuildMember4"),
    };

    /// <summary>
    /// Guild chat messages from other players received since the chat panel was last opened.
    /// ShowTIP shows m_ChatTip while this list is non-empty, and ButtonChat empties it.
    /// </summary>
    private List<ChatMsg> m_chatList = new List<ChatMsg>();
    /// <summary>
    /// Maps a member name to an employ rank from 1 to 3. InitMember rebuilds it and OnItemInit
    /// reads it; names not found here are drawn with rank 0.
    /// </summary>
    private Dictionary<string, int> m_dicGuildMemberRank = new Dictionary<string, int>();
    /// <summary>
    /// Name of the member who held the President office when InitMember last ran. OnMemberUpdate
    /// and OnMsgOffice use it to demote the previous leader locally when the office moves to
    /// someone else.
    /// </summary>
    private string m_ExGuildLeaderName = string.Empty;

    void Start()
    {
        // Subscribed once for the component's lifetime, unlike the handlers in OnEnable, so the
        // nest panel can replay this panel's tween.
        m_GuildNest.ShowguildTweenNest += new UI_GuildNest.ShowGuildTween(ShowTween);
    }
    void OnDestory()
    {
        // Removing a newly built delegate works because delegate removal matches on target and
        // method, not on the delegate instance.
        m_GuildNest.ShowguildTweenNest -= new UI_GuildNest.ShowGuildTween(ShowTween);
    }
    void OnEnable() {
        // Rendering runs before the subscriptions below, so data already in GuildData shows at
        // once and later changes arrive through the handlers.
        InitBase();
        InitMember();
		// Each subscription here has a matching removal in OnDisable. Adding one without the other
		// would leave a handler attached to a static event after the panel closes, or make it fire
		// twice after the next enable.
		ChatData.DelegateChat += OnMsgChat;
        MessageDispatcher.msgSendGuildMember += OnMemberAdd;
        GuildData.DelegateMemberRemove += OnMemberRemove;
        GuildData.DelegateMemberUpdate += OnMemberUpdate;
        GuildData.DelegateBaseUpdate += OnBaseInfo;
        MessageDispatcher.msgGuildSignRes += OnMsgSign;
        MessageDispatcher.msgGuildPositionSetRes += OnMsgOffice;
        MessageDispatcher.msgKickingGuildMembersRes += OnMsgKick;
        MessageDispatcher.msgRefreshDevelop += RefreshGuildExp;
        MessageDispatcher.msgDealApplyRes += RefreshApplyNum;
        MessageDispatcher.msgDealApplyNotify += RefreshApply;
        MessageDispatcher.msgGuildUpRes += AckGuildLevelUp;
        CsharpSingleton<GuildData>.Instance.DelegateApplyNum += DelegateRefreshApplyNum;
        CsharpSingleton<UIManager>.Instance.OnCloseUI += OnCloseUI;
        GuildData.DelegateMemberUpdateOnlineState += OnMemberUpdateOnlineState;
		
        // Sub-panels start hidden on every enable, so the panel always reopens on the member view;
        // ShowTween then replays the entry tween.
        m_MemberOperator.SetActiveEx(false);
        m_GuildSign.SetActiveEx(false);
        m_GuildManager.SetActiveEx(false);
        m_GuildApply.SetActiveEx(false);
        m_GuildNest.SetActiveEx(false);
        ShowTween();

        // The auction panel reports when it closes, so the owned DKP figure can be recomputed
        // after bidding.
        if (null != m_AuctionPanel) {
            UI_GuildAuction auction = m_AuctionPanel.GetComponent<UI_GuildAuction>();
            if (null != auction) {
                auction.On_Closed += On_CloseAuction;
            }
        }
    }
	
	
    void OnDisable() {
		
        ChatData.DelegateChat -= OnMsgChat;
        MessageDispatcher.msgSendGuildMember -= OnMemberAdd;
        GuildData.DelegateMemberRemove -= OnMemberRemove;
        GuildData.DelegateMemberUpdate -= OnMemberUpdate;
        GuildData.DelegateBaseUpdate -= OnBaseInfo;
        MessageDispatcher.msgRefreshDevelop -= RefreshGuildExp;
        MessageDispatcher.msgGuildSignRes -= OnMsgSign;
        MessageDispatcher.msgGuildPositionSetRes -= OnMsgOffice;
        MessageDispatcher.msgKickingGuildMembersRes -= OnMsgKick;
        MessageDispatcher.msgDealApplyRes -= RefreshApplyNum;
        MessageDispatcher.msgDealApplyNotify -= RefreshApply;
        MessageDispatcher.msgGuildUpRes -= AckGuildLevelUp;
        CsharpSingleton<GuildData>.Instance.DelegateApplyNum -= DelegateRefreshApplyNum;
        CsharpSingleton<UIManager>.Instance.OnCloseUI -= OnCloseUI;
        GuildData.DelegateMemberUpdateOnlineState -= OnMemberUpdateOnlineState;

        if (null != m_AuctionPanel) {
            UI_GuildAuction auction = m_AuctionPanel.GetComponent<UI_GuildAuction>();
            if (null != auction) {
                auction.On_Closed -= On_CloseAuction;
            }
        }
    }

    void Update()
    {
        // Tip checks walk the pet list and compare dates, so they run only on every fifth frame.
        if (Time.frameCount % 5 == 0)
        {
            ShowTIP();
        }
        // While an impeachment is running, the countdown is recomputed each frame. If
        // _GuildImpeach is null, the label is left as it is.
        if (CsharpSingleton<GuildData>.Instance._GuildImpeach != null)
        {
            if (CsharpSingleton<GuildData>.Instance._GuildImpeach.impeach_info != null)
            {
                if (CsharpSingleton<GuildData>.Instance._GuildImpeach.impeach_info.ImpeachID != 0)
                {
                    m_LabelImpeach.SetActiveEx(true);
                    // The deadline is the impeachment start plus ForceTime seconds from the
                    // m_dicGuildMemberData entry with key 1. Example: ForceTime 90000 and a start
                    // 1000 s ago leave 89000 s, shown as 24 total hours, 43 minutes and 20
                    // seconds. The hour figure can exceed 24.
                    TimeSpan span = new TimeSpan(0, 0, CsharpSingleton<DataLoad>.Instance.m_dicGuildMemberData[1].ForceTime);
                    DateTime time = DateTimeHelper.FromTimestamp(CsharpSingleton<GuildData>.Instance._GuildImpeach.impeach_info.ImpeachBeginTime) + span;
                    TimeSpan s = time - DateTimeHelper.Now;
                    if (s.TotalSeconds > 0)
                    {
                        m_LabelImpeach.SetTextEx(StringHelper.FormatEx(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_GuildMember24"), CsharpSingleton<GuildData>.Instance._GuildImpeach.impeachName, (int)s.TotalHours, s.Minutes, s.Seconds));
                    }
                    else
                    {
                        // Once the deadline has passed, the label is hidden instead of showing a
                        // negative time.
                        m_LabelImpeach.SetActiveEx(false);
                    }
                }
                else
                {
                    m_LabelImpeach.SetActiveEx(false);
                }
            }
            else
            {
                m_LabelImpeach.SetActiveEx(false);
            }
        }
    }

    void OnCloseUI(UIFlag flag) {
        // Returning from the pet scene replays the entry tween. Closing the shop refreshes the
        // contribution label, since Contribute may have changed there.
        if (flag == UIFlag.UI_GuildPet) {
            ShowTween();
        }
        else if (flag == UIFlag.UI_Shop) {
            m_LabelRes.SetTextEx(CsharpSingleton<GuildData>.Instance.Contribute.ToString());
        }
    }

    void On_CloseAuction() {
        // Owned DKP is recomputed before it is displayed, because bids in the auction may have
        // changed it.
        CsharpSingleton<GuildAuctionData>.Instance.RefreshOwningDkp();
        m_LabelDkp.SetTextEx(CsharpSingleton<GuildAuctionData>.Instance.owningDkp.ToString());
    }

    private void InitBase() {
        // If the level table has no row for the current level, nothing is rendered, including the
        // buttons and tips below.
        GuildLevelup lvup = CsharpSingleton<DataLoad>.Instance.GetGuildLevelup(CsharpSingleton<GuildData>.Instance.GuildLevel);
        if (null == lvup) {
            return;
        }
        // A missing row for the next level marks the guild as max level.
        GuildLevelup nextLvup = CsharpSingleton<DataLoad>.Instance.GetGuildLevelup(CsharpSingleton<GuildData>.Instance.GuildLevel + 1);

        m_LabelName.SetTextEx(CsharpSingleton<GuildData>.Instance.GuildName);
        m_LabelLevel.SetTextEx(CsharpSingleton<GuildData>.Instance.GuildLevel.ToString());
        // The bar shows progress toward the current level's requirement, clamped to 0..1. For
        // example, 1500 of 2000 gives 0.75, and 2500 of 2000 gives 1. At max level the bar still
        // uses the current level's row.
        m_ExpBar.fillAmount = Mathf.Clamp01((float)CsharpSingleton<GuildData>.Instance.GuildDevelop / lvup.LevelUpNeed);
        if (null == nextLvup)
        {
            m_labelExp.SetTextEx("Max");
        }
        else
        {
            // NGUI colour tags: current development is shown in green and the requirement in red,
            // with [-] closing each colour.
            m_labelExp.SetTextEx("[00ff4e]" + CsharpSingleton<GuildData>.Instance.GuildDevelop.ToString() + "[-]/[ff0000]" + lvup.LevelUpNeed.ToString() + "[-]");
        }
        // Shows member count over the current level's member cap, for example 18/30, coloured like
        // the experience text.
        m_LabelMember.SetTextEx(StringHelper.FormatEx("{0}/{1}", "[00ff4e]" + CsharpSingleton<GuildData>.Instance.MemberList.Count.ToString() + "[-]", "[ff0000]" + lvup.Member.ToString() + "[-]"));
        m_LabelDescribe.SetTextEx(CsharpSingleton<GuildData>.Instance.GuildDescribe);
        m_LabelRes.SetTextEx(CsharpSingleton<GuildData>.Instance.Contribute.ToString());
        CsharpSingleton<GuildAuctionData>.Instance.RefreshOwningDkp();
        m_LabelDkp.SetTextEx(CsharpSingleton<GuildAuctionData>.Instance.owningDkp.ToString());
        m_ApplyNum.SetNum(CsharpSingleton<GuildData>.Instance.ApplyList.Count);
        // The badge count is PetReward() multiplied by this level's AwardNum.
        m_RewardNum.SetNum(CsharpSingleton<GuildData>.Instance.PetReward() * lvup.AwardNum);
        m_GuildDesGobj.SetActiveEx(true);
        // Without a SelfMember record, the office-based buttons, the tips and the impeachment
        // controls keep their previous state.
        GuildMember member = CsharpSingleton<GuildData>.Instance.SelfMember;
        if (null == member) {
            return;
        }
        // Impeachment controls start hidden and are turned on only by the checks at the end of
        // this method.
        m_ObjBtnImpeach.SetActiveEx(false);
        m_LabelImpeach.SetActiveEx(false);
        // The President gets all four buttons. Vice gets sign, apply and level-up. Any other
        // office gets sign only. For non-Presidents, the description block is also hidden when the
        // guild description is blank.
        if (member.OfficeID == enumGuildPosition.enumGuildPosition_President) {
            m_ObjBtnGuildSign.SetActiveEx(true);
            m_ObjBtnGuildManager.SetActiveEx(true);
            m_ObjBtnGuildApply.SetActiveEx(true);
            m_ObjBtnGuildLevelUp.SetActiveEx(true);
        }
        else {
            m_ObjBtnGuildSign.SetActiveEx(true);
            m_ObjBtnGuildManager.SetActiveEx(false);
            m_ObjBtnGuildApply.SetActiveEx(false);
            m_ObjBtnGuildLevelUp.SetActiveEx(false);
            if (member.OfficeID == enumGuildPosition.enumGuildPosition_Vice)
            {
                m_ObjBtnGuildLevelUp.SetActiveEx(true);
                m_ObjBtnGuildApply.SetActiveEx(true);
            }
            if (StringHelper.IsNullOrBlank(CsharpSingleton<GuildData>.Instance.GuildDescribe))
            {
                m_GuildDesGobj.SetActiveEx(false);
            }
        }
        // One-shot flag: when it is set on entry, the nest panel opens directly and the flag is
        // cleared so later refreshes do not reopen it.
        if (CsharpSingleton<GuildData>.Instance.ReturnGuildBoss)
        {
            OnBtnBoss();
            CsharpSingleton<GuildData>.Instance.ReturnGuildBoss = false;
        }
        ShowTIP();

        // The impeach button appears only if this office's row allows impeaching and the President
        // has been offline at least OffLineTime seconds from the row with key 1. A running
        // impeachment (ImpeachID not 0) replaces the button with the countdown label that Update
        // fills in.
        if (CsharpSingleton<DataLoad>.Instance.m_dicGuildMemberData.ContainsKey((int)member.OfficeID))
        {
            if (CsharpSingleton<DataLoad>.Instance.m_dicGuildMemberData[(int)member.OfficeID].CanImpeach)
            {
                if (CsharpSingleton<GuildData>.Instance._GuildImpeach == null) return;
                if (CsharpSingleton<GuildData>.Instance._GuildImpeach.presidentOfflienTime != 0)
                {
                    //这里要是当前时间减去离线时间比可弹劾的时间大的话显示，小的话不显示
                    TimeSpan _span = DateTimeHelper.Now - DateTimeHelper.FromTimestamp(CsharpSingleton<GuildData>.Instance._GuildImpeach.presidentOfflienTime);
                    if (_span.TotalSeconds >= CsharpSingleton<DataLoad>.Instance.m_dicGuildMemberData[1].OffLineTime)
                    {
                        m_ObjBtnImpeach.SetActiveEx(true);
                        m_LabelImpeach.SetActiveEx(false);
                    }
                }
                if (CsharpSingleton<GuildData>.Instance._GuildImpeach.impeach_info != null)
                {
                    if (CsharpSingleton<GuildData>.Instance._GuildImpeach.impeach_info.ImpeachID != 0)
                    {
                        m_ObjBtnImpeach.SetActiveEx(false);
                        m_LabelImpeach.SetActiveEx(true);
                    }
                }
            }
        }
    }

    void ShowTIP() {
        // Both tips are cleared first and re-shown only by the checks below, so each call reflects
        // only the current state.
        m_PetTip.SetActiveEx(false);
        m_SignTip.SetActiveEx(false);
        if (CsharpSingleton<PetData>.Instance.m_UPPets.Count > 0) {
            foreach (var item in CsharpSingleton<PetData>.Instance.m_UPPets) {
                // Each time stamp is converted to a slot count: seconds since 1970 divided by CD,
                // rounded up. Example with CD 100: now at 250 s gives slot 3, and a RewardTime at
                // 200 s gives slot 2, so 3 - 2 > 0 lights the tip. The first pet that qualifies
                // lights the tip and stops the loop.
                int CD = CsharpSingleton<DataLoad>.Instance.enumValue("HuntCd");
                int nowHuntCount;
                int getHuntCount;
                TimeSpan nowSpan = DateTimeHelper.Now - new DateTime(1970, 1, 1);
                TimeSpan timeSpan = item.Value.RewardTime - new DateTime(1970, 1, 1);
                if ((int)nowSpan.TotalSeconds % CD != 0)
                {
                    nowHuntCount = (int)nowSpan.TotalSeconds / CD + 1;
                }
                else
                {
                    nowHuntCount = (int)nowSpan.TotalSeconds / CD;
                }
                if ((int)timeSpan.TotalSeconds % CD != 0)
                {
                    getHuntCount = (int)timeSpan.TotalSeconds / CD + 1;
                }
                else
                {
                    getHuntCount = (int)timeSpan.TotalSeconds / CD;
                    // An exact multiple of CD whose hour component is 0, 6, 12 or 18 counts as the
                    // next slot. So a RewardTime of exactly 200 s in that case gives slot 3, and
                    // the tip stays off until now reaches slot 4.
                    if (timeSpan.Hours == 6 || timeSpan.Hours == 0 || 
                        timeSpan.Hours == 12 || timeSpan.Hours == 18)
                    {
                        getHuntCount = (int)timeSpan.TotalSeconds / CD + 1;
                    }
                }
                if (nowHuntCount - getHuntCount > 0) {
                    m_PetTip.SetActiveEx(true);
                    break;
                }
            }
        }
        // The sign tip shows while SignTime and now fall on different days according to
        // DateTimeHelper.SameDate. OnBtnSign passes the same third argument, so the tip and the
        // button agree.
        if (!DateTimeHelper.SameDate(CsharpSingleton<GuildData>.Instance.SignTime, DateTimeHelper.Now, 5)) {
            m_SignTip.SetActiveEx(true);
        }
        if (m_chatList.Count != 0)
        {
            m_ChatTip.SetActiveEx(true);
        }
        else
        {
            m_ChatTip.SetActiveEx(false);
        }
    }

    /// <summary>  初始化成员列表 </summary>
    private void InitMember() {
        // Display order comes from SortMember. The same pass records the current President's name;
        // if no President is found, the previous m_ExGuildLeaderName is kept.
        List<GuildMember> memberList = new List<GuildMember>(CsharpSingleton<GuildData>.Instance.MemberList.Values);
        memberList.Sort(SortMember);
        foreach (var item in memberList)
        {
            if (item.OfficeID == enumGuildPosition.enumGuildPosition_President)
            {
                m_ExGuildLeaderName = item.Name;
            }
        }
        List<string> nameList = new List<string>();
        // Employ ranks go to the first three members by SortEmploy, skipping any with EmployNum of
        // 0 or less. Example: EmployNum values 5, 3 and 0 give ranks 1 and 2 only. Names must be
        // unique, because Add throws on a repeated key.
        this.m_dicGuildMemberRank = new Dictionary<string, int>();
        List<GuildMember> newGuildMemberList = new List<GuildMember>(CsharpSingleton<GuildData>.Instance.MemberList.Values);
        newGuildMemberList.Sort(SortEmploy);
        if (newGuildMemberList.Count >= 3)
        {
            for (int i = 0; i < 3; i++)
            {
                if (newGuildMemberList[i].EmployNum > 0)
                {
                    m_dicGuildMemberRank.Add(newGuildMemberList[i].Name, i + 1);
                }
            }
        }
        else
        {
            if (newGuildMemberList.Count == 0)
            {
                // With no members, Init is not called and the grid keeps what it showed before.
                return;
            }
            for (int i = 0; i < newGuildMemberList.Count; i++)
            {
                if (newGuildMemberList[i].EmployNum > 0)
                {
                    m_dicGuildMemberRank.Add(newGuildMemberList[i].Name, i + 1);
                }
            }
        }
        foreach (var item in memberList)
        {
            nameList.Add(item.Name);
        }
        // Grid items are names only; OnItemInit resolves each one back to its GuildMember when a
        // cell is filled.
        Init(nameList, OnItemInit);
    }
	
    private void OnItemInit(Cell_GuildMember cell, string data) {
        // A name that is no longer in MemberList leaves the cell unchanged.
        if (!CsharpSingleton<GuildData>.Instance.MemberList.ContainsKey(data)) {
            return;
        }
        if (m_dicGuildMemberRank.ContainsKey(data))
        {
            cell.Init((CsharpSingleton<GuildData>.Instance.MemberList[data]), m_dicGuildMemberRank[data]);
        }
        else
        {
            cell.Init(CsharpSingleton<GuildData>.Instance.MemberList[data], 0);
        }
        // Clicking a cell calls OnMemberOperator, which ignores the local player's own row.
        cell.OnOperator = OnMemberOperator;
    }

    public void ShowTween() {
        // resetIfDisabled makes the tween restart from the beginning when its targets were
        // disabled, so the entry animation replays every time.
        m_UIPlayTween.resetIfDisabled = true;
        m_UIPlayTween.Play(true);
    }

    public void OnBtnSign() {
        // The guide step is ended before the check, so the sign tutorial completes even when the
        // sign is refused.
        CsharpSingleton<GuideAgent>.Instance.EndGuide("Guild", "Sign");
        // At most one sign per day is requested; a repeat shows a tip instead. The result arrives
        // through OnMsgSign.
        if (!DateTimeHelper.SameDate(CsharpSingleton<GuildData>.Instance.SignTime, DateTimeHelper.Now, 5)) {
            NetMsg.Instance.SendGuildSign();
        }
        else {
            SceneCommon.Instance.ShowTips(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_GuildMember5"), true);
        }
    }
    public void OnBtnAuction() {
        m_AuctionPanel.SetActiveEx(true);
    }

    public void OnBtnManager() {
        GuildMember member = CsharpSingleton<GuildData>.Instance.SelfMember;
        if (null == member) {
            return;
        }
        // Only the President can open the manager panel; other offices get a tip.
        if (member.OfficeID == enumGuildPosition.enumGuildPosition_President) {
            m_GuildManager.Init();
        }
        else {
            SceneCommon.Instance.ShowTips(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_GuildMember6"), true);
        }
    }

    public void OnBtnShop() {
        SceneCommon.Instance.OpenUI(UIFlag.UI_Shop, enumShopType.enumShopType_Guild);
    }

    public void OnBtnBoss()
    {
        CsharpSingleton<GuideAgent>.Instance.EndGuide("Guild", "Nest");
        m_GuildNest.SetActiveEx(true);
    }

    public void OnBtnPet() {
        CsharpSingleton<GuideAgent>.Instance.EndGuide("Guild", "Pet");
        // Opening the pet scene requires at least one pet.
        if (CsharpSingleton<PetData>.Instance.PetCount < 1) {
            SceneCommon.Instance.ShowTips(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_GuildMember7"), true);
            return;
        }
        SceneCommon.Instance.LoadScene("UI_GuildPet");
    }

    public void OnBtnApply() {
        GuildMember member = CsharpSingleton<GuildData>.Instance.SelfMember;
        if (null == member) {
            return;
        }
        // Offices with an enum value above Vice are refused; Vice and any lower value may open the
        // application panel.
        if (member.OfficeID > enumGuildPosition.enumGuildPosition_Vice) {
            SceneCommon.Instance.ShowTips(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_GuildMember6"), true);
            return;
        }
        m_GuildApply.SetActiveEx(true);
    }

    public void OnBtnLevelup() {
        GuildMember member = CsharpSingleton<GuildData>.Instance.SelfMember;
        if (null == member)
        {
            return;
        }
        // Level-up is requested only when a next-level row exists and GuildDevelop has reached the
        // current row's LevelUpNeed. The reply arrives through AckGuildLevelUp.
        if (member.OfficeID != enumGuildPosition.enumGuildPosition_President && member.OfficeID != enumGuildPosition.enumGuildPosition_Vice)
        {
            SceneCommon.Instance.ShowTips(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_GuildMember6"), true);
            return;
        }
        GuildLevelup lvup = CsharpSingleton<DataLoad>.Instance.GetGuildLevelup(CsharpSingleton<GuildData>.Instance.GuildLevel);
        if (null == lvup)
        {
            return;
        }
        if (null == CsharpSingleton<DataLoad>.Instance.GetGuildLevelup(CsharpSingleton<GuildData>.Instance.GuildLevel + 1))
        {
            SceneCommon.Instance.ShowTips(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_GuildMember8"), true);
            return;
        }
        if (lvup.LevelUpNeed <= CsharpSingleton<GuildData>.Instance.GuildDevelop)
        {
            NetMsg.Instance.SendGuildLevelup();
        }
        else
        {
            SceneCommon.Instance.ShowTips(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_GuildMember9"), true);
        }
    }
    public void OnBtnRule() {
        m_Rule.SetActiveEx(true);
        // The config text stores line breaks as a backslash followed by n; they are turned into
        // real newlines here.
        m_Rule.Init(CsharpSingleton<DataLoad>.Instance.enumText("GuildInfo").Replace("\\n", "\n"));
    }
    public void OnBtnExit()
    {
        GuildMember member = CsharpSingleton<GuildData>.Instance.SelfMember;
        if (null == member)
        {
            return;
        }
        // A President cannot leave while other members remain. A lone President, or any other
        // member, gets a yes/no box quoting the GuildApplyCD value that leads to OnMessageBox.
        if (member.OfficeID == enumGuildPosition.enumGuildPosition_President && CsharpSingleton<GuildData>.Instance.MemberList.Count > 1)
        {
            string text = CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_GuildMember10");
            SceneCommon.Instance.OpenMessageBox(text);
        }
        else
        {
            string text = StringHelper.FormatEx(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_GuildMember11"), CsharpSingleton<DataLoad>.Instance.enumValue("GuildApplyCD"));
            SceneCommon.Instance.OpenMessageBoxYesNo(text, OnMessageBox);
        }
    }

    public void ButtonChat() {
        SceneCommon.Instance.OpenUI(UIFlag.UI_Chat, "Guild");
        // Opening guild chat drops the pending messages, so the chat tip turns off at the next
        // ShowTIP.
        m_chatList.Clear();
    }

    void OnBaseInfo() {
        this.InitBase();
    }

    void DelegateRefreshApplyNum() {
        m_ApplyNum.SetNum(CsharpSingleton<GuildData>.Instance.ApplyList.Count);
    }
    void OnMsgChat(ChatMsg msg) {
        // Only guild channel messages from other players are kept, newest first.
        if (msg.Type == clientmsg.enumChatType.ENUM_CHATTYPE_GUILD && !msg.Sender.Equals(PlayerData.Instance.Name)) {
            m_chatList.Insert(0, msg);
        }
    }
    void RefreshApplyNum(msgDealApplyRes msg) {
        m_ApplyNum.SetNum(CsharpSingleton<GuildData>.Instance.ApplyList.Count);
        // The tip naming the applicant appears only when the application was accepted.
        if (msg.agreed) {
            SceneCommon.Instance.ShowTips(StringHelper.FormatEx(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_GuildMember12"), msg.char_name), true);
        }
    }
    void RefreshApply(msgDealApplyNotify msg) {
        m_ApplyNum.SetNum(CsharpSingleton<GuildData>.Instance.ApplyList.Count);
    }
    void OnMemberOperator(GuildMember member) {
        if (PlayerData.Instance.Name == member.Name) {
            return;
        }
        m_MemberOperator.Show(member);
    }
    void OnMemberAdd(msgSendGuildMember msg) {
        GuildMember member = CsharpSingleton<GuildData>.Instance.GetMember(msg.members.char_name);
        if (null == member) {
            return;
        }
        // The item is pushed, then InitMember rebuilds the whole list in sorted order and InitBase
        // refreshes the counts.
        this.PushItem(member.Name);
        this.m_ApplyNum.SetNum(CsharpSingleton<GuildData>.Instance.ApplyList.Count);

        InitMember();
        InitBase();
    }

    void OnMemberRemove(string roleName) {
        // The grid item is dropped by name, and the summary is redrawn so the member count goes
        // down.
        this.RemoveItem(roleName);
        InitBase();
    }

    void OnMemberUpdate(GuildMember member) {
        // Only the visible cell is redrawn, with rank 0; the list is not re-sorted.
        Cell_GuildMember cell = this.GetItem(member.Name);
        if (null != cell) {
            cell.Init(member, 0);
        }
        // When the update shows a new President, the previous leader's cached record is set to
        // Member locally and that cell is redrawn.
        if (member.OfficeID == enumGuildPosition.enumGuildPosition_President && !StringHelper.IsNullOrBlank(m_ExGuildLeaderName) && !member.Name.Equals(m_ExGuildLeaderName))
        {
            Cell_GuildMember oldCell = this.GetItem(m_ExGuildLeaderName);
            if (null != oldCell && CsharpSingleton<GuildData>.Instance.MemberList.ContainsKey(m_ExGuildLeaderName))
            {
                CsharpSingleton<GuildData>.Instance.MemberList[m_ExGuildLeaderName].OfficeID = enumGuildPosition.enumGuildPosition_Member;
                oldCell.Init(CsharpSingleton<GuildData>.Instance.MemberList[m_ExGuildLeaderName], 0);
            }
        }
    }

    void OnMemberUpdateOnlineState(GuildMember member)
    {
        Cell_GuildMember cell = this.GetItem(member.Name);
        if (null != cell)
        {
            cell.Init(member, 0);
        }
    }

    /// <summary>  成员签到返回  </summary>
    /// <param name="msg"></param>
    void OnMsgSign(msgGuildSignRes msg) {
        // The sign result is applied locally. The current level row's SignActivity is added to
        // development and SignContribute to contribution. The summary is then redrawn and the sign
        // panel shows the contribution gained.
        GuildLevelup lvup = CsharpSingleton<DataLoad>.Instance.GetGuildLevelup(CsharpSingleton<GuildData>.Instance.GuildLevel);
        if (null == lvup) {
            return;
        }
        CsharpSingleton<GuildData>.Instance.GuildDevelop += lvup.SignActivity;
        CsharpSingleton<GuildData>.Instance.Contribute += lvup.SignContribute;
        InitBase();

        m_GuildSign.Show(lvup.SignContribute);
        m_SignTip.SetActiveEx(false);
    }
    /// <summary>  刷新帮派经验  </summary>
    /// <param name="msg"></param>
    void RefreshGuildExp(msgRefreshDevelop msg) {
        // The server value replaces the local development total. Only the experience text is
        // refreshed, not the bar.
        CsharpSingleton<GuildData>.Instance.GuildDevelop = (int)msg.develop;
        GuildLevelup lvup = CsharpSingleton<DataLoad>.Instance.GetGuildLevelup(CsharpSingleton<GuildData>.Instance.GuildLevel);

        m_labelExp.SetTextEx("[00ff4e]" + msg.develop.ToString() + "[-]/[ff0000]" + lvup.LevelUpNeed.ToString() + "[-]");
    }

	/// <summary> 设置职务返回 </summary>
	/// <param name="msg"></param>
	void OnMsgOffice(msgGuildPositionSetRes msg) {
		// The office name is looked up by the position's integer value, so guild_position must
		// fall within OfficeName's five entries.
		SceneCommon.Instance.OpenMessageBox(StringHelper.FormatEx(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_GuildMember13"), msg.char_name, OfficeName[(int)msg.guild_position]));

		// On a President transfer, the previous leader is demoted locally before InitMember
		// re-sorts the list and records the new leader's name.
		if (msg.guild_position == enumGuildPosition.enumGuildPosition_President&& !StringHelper.IsNullOrBlank(m_ExGuildLeaderName) && !msg.char_name.Equals(m_ExGuildLeaderName))
        {
            CsharpSingleton<GuildData>.Instance.MemberList[m_ExGuildLeaderName].OfficeID = enumGuildPosition.enumGuildPosition_Member;
        }
        InitMember();
		InitBase ();
	}
    /// <summary> 踢出成员返回 </summary>
    /// <param name="msg"></param>
    void OnMsgKick(msgKickingGuildMembersRes msg) {
        SceneCommon.Instance.OpenMessageBox(StringHelper.FormatEx(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_GuildMember14"), msg.char_name));
    }

    void OnMsgPetReward(msgGetHuntRewardRes msg) {
        m_RewardNum.SetNum(0);
    }

    /// <summary>
    /// Ack公会升级
    /// </summary>
    /// <param name="msg"></param>
    void AckGuildLevelUp(msgGuildUpRes msg) {
        CsharpSingleton<GuildData>.Instance.GuildLevel = (int)msg.guild_lv;
        GuildLevelup lastLvup = CsharpSingleton<DataLoad>.Instance.GetGuildLevelup(CsharpSingleton<GuildData>.Instance.GuildLevel - 1);
        // Development is reduced by the previous level's LevelUpNeed. Example: 2300 development
        // against a requirement of 2000 leaves 300. If development is below the requirement, it is
        // left unchanged.
        if (CsharpSingleton<GuildData>.Instance.GuildDevelop - lastLvup.LevelUpNeed >= 0)
        CsharpSingleton<GuildData>.Instance.GuildDevelop = CsharpSingleton<GuildData>.Instance.GuildDevelop - lastLvup.LevelUpNeed;

        InitBase();
        m_LevelUp.SetActiveEx(true);
        m_LevelUp.Init();
    }
    

    /// <summary>
    /// Reached only from the exit box. A President who gets here is the last member, so the guild
    /// is dismissed; anyone else leaves.
    /// </summary>
    void OnMessageBox(bool yes, object param) {
        if (yes) {
            GuildMember member = CsharpSingleton<GuildData>.Instance.SelfMember;
            if (null == member) {
                return;
            }
            if (member.OfficeID == enumGuildPosition.enumGuildPosition_President) {
                NetMsg.Instance.SendGuildDismiss();
            }
            else {
                NetMsg.Instance.SendGuildExit();
            }
        }
    }

    /// <summary>
    /// Comparer for display order: higher Online value first, then ascending OfficeID, then higher
    /// Level first. The first comparison is negated on return so that the larger value comes first.
    /// </summary>
    static int SortMember(GuildMember x, GuildMember y) {
        int result = x.Online.CompareTo(y.Online);
        if (result == 0) {
            result = x.OfficeID.CompareTo(y.OfficeID);
            if (result == 0) {
                result = y.Level.CompareTo(x.Level);
                return result;
            }
            return result;
        }
        return -result;
    }

    /// <summary>
    /// Comparer for employ ranking: higher EmployNum first, with ties broken by higher Power.
    /// </summary>
    static int SortEmploy(GuildMember x, GuildMember y) {
        int result = x.EmployNum.CompareTo(y.EmployNum);
        if (result == 0) {
            result = y.Power.CompareTo(x.Power);
            return result;
        }
        return -result;
    }
    public void BtnImpeach()
    {
        GuildMember member = CsharpSingleton<GuildData>.Instance.SelfMember;
        // Pressing during a running impeachment does nothing. Otherwise the same office and
        // offline-time checks as in InitBase must pass before the request is sent and the button
        // is replaced by the countdown label.
        if (CsharpSingleton<GuildData>.Instance._GuildImpeach.impeach_info != null)
        {
            if (CsharpSingleton<GuildData>.Instance._GuildImpeach.impeach_info.ImpeachID != 0)
            {
                return;
            }
        }
        if (CsharpSingleton<DataLoad>.Instance.m_dicGuildMemberData.ContainsKey((int)member.OfficeID))
        {
            if (CsharpSingleton<DataLoad>.Instance.m_dicGuildMemberData[(int)member.OfficeID].CanImpeach)
            {
                if (CsharpSingleton<GuildData>.Instance._GuildImpeach == null) return;
                if (CsharpSingleton<GuildData>.Instance._GuildImpeach.presidentOfflienTime != 0)
                {
                    TimeSpan _span = DateTimeHelper.Now - DateTimeHelper.FromTimestamp(CsharpSingleton<GuildData>.Instance._GuildImpeach.presidentOfflienTime);
                    if (_span.TotalSeconds >= CsharpSingleton<DataLoad>.Instance.m_dicGuildMemberData[1].OffLineTime)
                    {
                        NetMsg.Instance.SendmsgReqGuildImpeach();
                        m_LabelImpeach.SetActiveEx(true);
                        m_ObjBtnImpeach.SetActiveEx(false);
                    }
                }
            }
            else
            {
                return;
            }
        }
    }
}
