/*
 * Drives the friends window, where three panels (friend list, recommendations, incoming
 * applications) share one form and the buttons switch which root is active. OnEnable builds the
 * friend grid from FriendData, then subscribes to FriendData change events and server replies, and
 * OnDisable removes the same handlers, so they run only while the form is active. Clicking a
 * friend stores m_FriendID and asks the server for that player's details. The reply fills the
 * detail panel, and the mail, chat, delete and challenge buttons all act on m_FriendID.
 */
using UnityEngine;
using System.Collections.Generic;
using clientmsg;
using System;
using System.Text.RegularExpressions;
public class UI_Friend : UIForm
{
	[SerializeField]
	private GameObject m_FriendRoot;
	[SerializeField]
	private UIInput m_Input;
	[SerializeField]
	private FriendGrid m_FriendGrid;
	[SerializeField]
	private NumTip m_NumTip;
	[SerializeField]
	private UITweener m_Tweer;

	[SerializeField]
	private UITexture m_SpriteHead;
	[SerializeField]
	private UITexture m_HeadFrame;
	[SerializeField]
	private UILabel m_LabelName;
	[SerializeField]
	private UILabel m_LabelLevel;
	[SerializeField]
	private UILabel m_LabelVip;
	[SerializeField]
	private UILabel m_LabelRank;
	[SerializeField]
	private UILabel m_LabelPower;
	[SerializeField]
	private HeroHeadIcon[] m_HeroList = new HeroHeadIcon[0];


	
	[SerializeField]
	private GameObject m_IntroRoot;
	[SerializeField]
	private FriendGrid m_IntroGrid;
	
	[SerializeField]
	private GameObject m_ApplyRoot;
	[SerializeField]
	private FriendGrid m_ApplyGrid;

	// 写邮件页面
	[SerializeField]
	private UI_MailWrite m_WriteMail;

	
	[SerializeField]
	private GameObject m_BtnWrestleGo; // 挑战
	
	[SerializeField]
	private UIScrollBar m_ScrollBarValue;

	[SerializeField]
	private UILabel m_LabellstCountLimit;

	/// <summary>
	/// The friend shown in the detail panel, reset to 0 when that friend is removed; every detail
	/// button looks it up again and does nothing if FriendData no longer has it.
	/// </summary>
	private int m_FriendID;
	/// <summary>
	/// Recommended players from the latest recommendation reply, keyed by role id; OnIntroInit
	/// reads rows from here, so it is filled before the intro grid is built.
	/// </summary>
	private Dictionary<int, Friend> m_IntroList = new Dictionary<int, Friend>();
	
	void OnEnable()
	{
        NGUITools.PlaySound(PSLoadPrefab.Instance.GetAudioClip("jiemian"));
        // Init runs before subscribing, so the grid reflects the FriendData contents at this
        // moment.
        Init();
        
        FriendData.DelegateFriendAdd += OnFriendAdd;
        FriendData.DelegateFriendUpdate += OnFriendUpdate;
        FriendData.DelegateFriendRemove += OnFriendRemove;
        FriendData.DelegateApplyAdd += OnApplyAdd;
        FriendData.DelegateWrestle += OnWrestleRes;
		
		MessageDispatcher.msgViewOtherDataRes += OnMsgViewOtherDataRes;
		MessageDispatcher.FriendRecommendedRes += OnMsgIntroFriend;
		MessageDispatcher.ResponseAddOtherRes += OnMsgProcess;
		MessageDispatcher.msgSendMailRes += OnMailWriteRes;
	
		MessageDispatcher.NotifyOnlineState += OnMsgNotifyOnlineStateUpdata;
        MessageDispatcher.RequestAddFriendRes += AddFriendRes;

		MessageDispatcher.msgErrorResult += ErrorResult;
		
		// The form always reopens on the friend list with the detail panel hidden, whatever panel
		// was showing at close.
		m_FriendRoot.SetActiveEx(true);
        m_Tweer.SetActiveEx(false);
		
		m_IntroRoot.SetActiveEx(false);
		m_ApplyRoot.SetActiveEx(false);
	}

	void OnDisable()
	{
        FriendData.DelegateFriendAdd -= OnFriendAdd;
        FriendData.DelegateFriendUpdate -= OnFriendUpdate;
        FriendData.DelegateFriendRemove -= OnFriendRemove;
        FriendData.DelegateApplyAdd -= OnApplyAdd;
        FriendData.DelegateWrestle -= OnWrestleRes;

		MessageDispatcher.msgViewOtherDataRes -= OnMsgViewOtherDataRes;
		MessageDispatcher.FriendRecommendedRes -= OnMsgIntroFriend;
		MessageDispatcher.ResponseAddOtherRes -= OnMsgProcess;
		MessageDispatcher.msgSendMailRes -= OnMailWriteRes;
		
		MessageDispatcher.NotifyOnlineState -= OnMsgNotifyOnlineStateUpdata;
        MessageDispatcher.RequestAddFriendRes -= AddFriendRes;

		MessageDispatcher.msgErrorResult -= ErrorResult;
	}

    void ErrorResult(msgErrorResult msg)
    { 
        if(msg.results == enumErrorResult.Error_Repeat)
            SceneCommon.Instance.ShowTips(DataLoad.Instance.GetClientTips("UI_Friend5"));
    }

    /// <summary>
    /// Lets only the first add-friend result after a send show a tip. Every send path sets it back
    /// to true, so after "add all" only the first reply is reported.
    /// </summary>
    private bool FirstShow = true;
    void AddFriendRes(RequestAddFriendRes msg)
    {
        if (FirstShow == false)
            return;
        // Codes 12, 0 and 1 each have their own tip; any other code shows nothing but still closes
        // the gate.
        if(msg.result == 12)
            SceneCommon.Instance.ShowTips(DataLoad.Instance.GetClientTips("UI_Friend6"));
        if (msg.result == 0)
            SceneCommon.Instance.ShowTips(DataLoad.Instance.GetClientTips("UI_Friend7"));
        if (msg.result == 1)
            SceneCommon.Instance.ShowTips(DataLoad.Instance.GetClientTips("UI_Friend8"));
        FirstShow = false;
    }

    /// <summary>
    /// 初始化好友列表
    /// </summary>
	void Init()
	{
		List<Friend> friends = new List<Friend>(FriendData.Instance.m_FriendList.Values);
		// With positive role ids, online friends get negative keys and sort first, larger ids
		// leading: online 5 and 9 give -5 and -9, so 9 comes before 5, while offline 3 and 7 stay
		// in the order 3, 7.
		friends.Sort(delegate(Friend a, Friend b)
		            { 
			int va = (a.Online ? -a.RoleID : a.RoleID);
			int vb = (b.Online ? -b.RoleID : b.RoleID);
			
			return va - vb;
		});
		
		List<int> roleIds = new List<int>();
		foreach(Friend friend in friends)
		{
			roleIds.Add(friend.RoleID);
		}
		
		m_FriendGrid.Init(roleIds, OnFriendInit);
		m_NumTip.SetNum(FriendData.Instance.m_ApplyList.Count);


        // Restores the scroll position that OnWrestleYseNo saved before leaving for a challenge.
        m_ScrollBarValue.value = GlobalSet.Instance.FriendBarValue;

        SetFriendCount();
	}

    /// <summary>
    /// 设置好友数量
    /// </summary>
    void SetFriendCount()
    {
        List<Friend> friends = new List<Friend>(FriendData.Instance.m_FriendList.Values);
       // With 12 friends and a configured FriendMax of 50, the label reads 12/50, each number
       // wrapped in colour markup.
       m_LabellstCountLimit.SetTextEx(StringHelper.FormatEx("{0}/{1}", "[00ff4e]" + friends.Count + "[-]", "[ff0000]" + DataLoad.Instance.enumValue ("FriendMax") + "[-]"));
     }


	void OnFriendInit(FriendIcon icon, int data)
	{
		Friend friend = FriendData.Instance.GetFriend(data);
		if(null == friend)
			return;

		icon.Init(friend.RoleID, friend.Head,friend.HeadFrame, friend.Name, friend.Level, friend.Vip, friend.Online);
		// Friend rows hide the add button and wire only OnClick, so tapping a row opens the
		// details.
		icon.EnableAdd(false);
		icon.OnClick = OnBtnFriendClick;
	}
	
	/// <summary>
	/// 请求添加好友
	/// </summary>
	public void OnBtnFriendInvite()
	{
		// The trimmed text is written back, so the checks below and SendRequestYesNo all see the
		// same value.
		m_Input.value = m_Input.value.Trim();
		if(string.IsNullOrEmpty(m_Input.value))
			return;
		
		// The input may be a name or a numeric role id, so each check compares both forms.
		if(PlayerData.Instance.Name == m_Input.value || PlayerData.Instance.RoleID.ToString() == m_Input.value)
		{
			SceneCommon.Instance.ShowTips(DataLoad.Instance.GetClientTips("UI_Friend1"));
			return;
		}
		if(FriendData.Instance.IsFriendFromName(m_Input.value) || FriendData.Instance.IsFriendFromID(m_Input.value))
		{
			SceneCommon.Instance.ShowTips(DataLoad.Instance.GetClientTips("UI_Friend2"));
			return;
		}
		if(FriendData.Instance.m_FriendList.Count >= DataLoad.Instance.enumValue("FriendMax"))
		{
			SceneCommon.Instance.ShowTips(DataLoad.Instance.GetClientTips("UI_Friend3"));
			return;
		}
        // Nothing is sent here; the callback reads m_Input.value again when the player answers.
        SceneCommon.Instance.OpenMessageBoxYesNo(DataLoad.Instance.GetClientTips("UI_Friend4"), SendRequestYesNo, null);

	}
    void SendRequestYesNo(bool value, object param)
    {
        if (value)
        {
            FirstShow = true;
            // The pattern matches any non-digit, so "10025" is sent as role id 10025 with an empty
            // name, and "abc1" is sent as a name with id 0.
            if (!Regex.IsMatch(m_Input.value, @"[^0-9]"))
            {
                int roleId = IntHelper.Parse(m_Input.value);
                NetMsg.Instance.SendRequestAddFriend(string.Empty, roleId);
            }
            else
                NetMsg.Instance.SendRequestAddFriend(m_Input.value, 0);
        }
    }



	/// <summary>
	/// 请求好友推荐
	/// </summary>
	public void OnBtnFriendIntro()
	{
		NetMsg.Instance.SendFriendRecommended();
	}

	
	/// <summary>
	/// 请求好友申请列表
	/// </summary>
	public void OnBtnFriendApply()
	{
		m_FriendRoot.SetActiveEx(false);
		m_IntroRoot.SetActiveEx(false);
		m_ApplyRoot.SetActiveEx(true);
		
		List<int> roleIds = new List<int>();
		// Rows follow the dictionary's enumeration order of application ids.
		foreach(KeyValuePair<int, Friend> pair in FriendData.Instance.m_ApplyList)
		{
			roleIds.Add(pair.Key);
		}
		m_ApplyGrid.Init(roleIds, OnApplyInit);
	}

	/// <summary>
	/// 查看好友信息
	/// </summary>
	/// <param name="roleId"></param>
	public void OnBtnFriendClick(int roleId)
	{
        Friend friend = FriendData.Instance.GetFriend(roleId);
        if (null == friend)
            return;

        // Stored before the reply arrives; OnMsgViewOtherDataRes opens the panel whose buttons use
        // it.
        m_FriendID = roleId;
        NetMsg.Instance.RequestViewOtherData(friend.Name, friend.RoleID);
	}

	/// <summary>
	/// 发送邮件
	/// </summary>
	public void OnBtnFriendMail()
	{
		Friend friend = FriendData.Instance.GetFriend(m_FriendID);
		if(null == friend)
			return;
		

        SceneCommon.Instance.OpenUI(UIFlag.UI_Mail, friend.Name);
        // Set for the mail flow and cleared again by OnBtnFriendClose.
        GlobalSet.Instance.FriendMail = true;
        UIManager.Instance.CloseUI(UIID);
	}

	/// <summary>
	/// 发送私聊
	/// </summary>
	public void OnBtnFriendChat()
	{
        Friend friend = FriendData.Instance.GetFriend(m_FriendID);
        if (friend == null)
        {
            return;
        }
        UIManager.Instance.CloseUI(UIID);
        SceneCommon.Instance.OpenUI(UIFlag.UI_Chat, friend.Name);
	}

	/// <summary>
	/// 删除好友
	/// </summary>
	public void OnBtnFriendDelete()
	{
        SceneCommon.Instance.OpenMessageBoxYesNo(DataLoad.Instance.GetClientTips("UI_Friend9"), DeleteFriend);
	}

    public void DeleteFriend(bool b, object param)
    {
        if (b)
        {
            Friend friend = FriendData.Instance.GetFriend(m_FriendID);
            if (friend == null)
            {
                return;
            }
            // Deletion is requested by name, and the grid row is removed later in OnFriendRemove
            // when FriendData raises its remove event.
            NetMsg.Instance.SendFriendDelete(friend.Name);
        }
        else
            return;
    }

	/// <summary>
	/// 关闭
	/// </summary>
	public void OnBtnFriendClose()
	{
		UIManager.Instance.CloseUI(UIID);
        GlobalSet.Instance.FriendMail = false;
	}

	//对好友发起挑战
	public void OnBtnWrestle()
	{
        Friend friend = FriendData.Instance.GetFriend(m_FriendID);
        if (friend == null)
        {
            return;
        }
        SceneCommon.Instance.OpenMessageBoxYesNo(StringHelper.FormatEx(DataLoad.Instance.GetClientTips("UI_Friend10"), friend.Name), OnWrestleYseNo);
	}

    void OnWrestleYseNo(bool value, object param)
    {
        if (value)
        {
            // Saves the scroll position so Init can restore it when the form reopens after the
            // fight.
            GlobalSet.Instance.FriendBarValue = m_ScrollBarValue.value;
            NetMsg.Instance.SendFriendWrestle(m_FriendID);
        }
    }

	void OnFriendAdd(Friend friend)
	{
		// New friends go to the top rather than to their sorted place. The same id leaves the
		// application grid, because an accepted application becomes a friend.
		m_FriendGrid.InsertItem(0, friend.RoleID);
		m_ApplyGrid.RemoveItem(friend.RoleID);
        SetFriendCount();
	}
	
	void OnFriendUpdate(Friend friend)
	{
        FriendIcon icon = m_FriendGrid.GetItem(friend.RoleID);
		if(null != icon)
        {
            icon.Init(friend.RoleID, friend.Head, friend.HeadFrame, friend.Name, friend.Level, friend.Vip, friend.Online);
        }
        SetFriendCount();
	}
	
	void OnFriendRemove(int roleId)
	{
		m_FriendGrid.RemoveItem(roleId);
		// If the removed friend is the one on display, the panel is hidden and the id cleared so
		// the detail buttons find nothing.
		if (m_FriendID == roleId)
		{
            m_FriendID = 0;
			m_Tweer.SetActiveEx(false);
		}
        SetFriendCount();
	}
	
	void OnApplyAdd(Friend friend)
	{
        // Only the badge count changes; the application grid shows the new entry the next time
        // OnBtnFriendApply rebuilds it.
        m_NumTip.IncreaseNum();
	}



    // 预备挑战信息
    void OnWrestleRes(int friendID, toUserPVPFightData player)
    {
        // The target's id, its name (if it is still a friend) and the fight data are stored in
        // GlobalSet before the arena scene loads.
        GlobalSet.Instance.FriendId = friendID;
        Friend friend = FriendData.Instance.GetFriend(friendID);
        if (friend != null)
        {
            GlobalSet.Instance.FriendName = friend.Name;
        }
        GlobalSet.Instance.PvpPlayer = new CPVPPlayer(player);
        SceneCommon.Instance.LoadEctype("Ectype_0105_jjc");
	}

	void OnMsgViewOtherDataRes(msgViewOtherDataRes msg)
	{
        //查看别人信息
        m_Tweer.SetActiveEx(false);
        // Toggled off and on so the detail panel is enabled again even when it was already open.
        m_Tweer.SetActiveEx(true);
		// A reply for someone not in the friend list leaves the panel open without updating it.
		Friend friend = FriendData.Instance.GetFriend((int)msg.user_data.charinfo.charid);
		if(null == friend)
			return;

		LookupInfo info = new LookupInfo(msg);

		LookupInfo info2 = null;

		if(info.m_PlayerInfo != null)
		{
			info2 = new LookupInfo(info.m_PlayerInfo);
		}

		
		// Head, frame, name, level, power and rank come from the nested player record, while VIP
		// comes from the local Friend entry.
		m_SpriteHead.SetTextureEx(PSLoadPrefab.Instance.GetIcon(DataLoad.Instance.GetPlayerIcon(info2.Head)));
		m_HeadFrame.SetTextureEx(PSLoadPrefab.Instance.GetIcon(DataLoad.Instance.GetHeadFrameName(info2.HeadFrame)), false);
		m_LabelName.SetTextEx(info2.Name);
		m_LabelLevel.SetTextEx("[feb902]lv[-] [89fe00]" + info2.Level);
		m_LabelVip.SetTextEx("[feb902]Vip[-] [ff5a00]" + friend.Vip);
		m_LabelPower.SetTextEx(info2.ArenaPower.ToString());
		m_LabelRank.SetTextEx(info2.Rank.ToString());

		
		// The challenge button is shown only while FriendData reports attempts left against this
		// player.
		m_BtnWrestleGo.SetActiveEx(FriendData.Instance.IsHaveWrestleNums((int)msg.user_data.charinfo.charid));
		// Slot i shows ArenaArray[i]: with 5 slots and 3 heroes, slots 0–2 are filled and 3–4
		// hidden. A hero whose job lookup fails keeps its slot's previous active state.
		for(int cnt = 0; cnt < m_HeroList.Length; ++cnt)
		{
			if(cnt < info2.ArenaArray.Count)
			{
				PowerInfo hero = info2.ArenaArray[cnt];
				Job job = DataLoad.Instance.GetJob(hero.Profession);
				if(null == job)
					continue;
				m_HeroList[cnt].SetActiveEx(true);
				m_HeroList[cnt].Init(job.Star, hero.Level, hero.Power, job.Head, job.JobLoaction, hero.Index);
                m_HeroList[cnt].ShowTag(true, true, true); 
				continue;
			}
			else
			{
				m_HeroList[cnt].SetActiveEx(false);
			}
		}
	}
	
	
	// ================好友推荐
	
	public void OnMsgIntroFriend(FriendRecommendedRes msg)
	{
		m_FriendRoot.SetActiveEx(false);
		m_ApplyRoot.SetActiveEx(false);
		m_IntroRoot.SetActiveEx(true);
		// Each reply replaces the whole list. A repeated id keeps only its last dictionary entry
		// but is added to roleIds twice.
		m_IntroList.Clear();
		List<int> roleIds = new List<int>();
		foreach(UserFriendListInfo info in msg.friend_list)
		{
			m_IntroList[(int)info.charid] = new Friend(info);
			roleIds.Add((int)info.charid);
		}
		
		m_IntroGrid.Init(roleIds, OnIntroInit);
	}
	
	public void OnMsgProcess (clientmsg.ResponseAddOtherRes msg)
	{
		// Only accepted responses show a tip; success false reuses the tip that result code 12
		// shows.
		if(msg.accept == true )
		{
			if(msg.sucess == false)
			{
               SceneCommon.Instance.ShowTips(DataLoad.Instance.GetClientTips("UI_Friend6"));
			}
			else
            {
                SceneCommon.Instance.ShowTips(DataLoad.Instance.GetClientTips("UI_Friend11"));
			}
		}
	}
	
	public void OnMsgNotifyOnlineStateUpdata (NotifyOnlineState msg)
	{
		Friend friend = FriendData.Instance.GetFriend((int)msg.charid);
		if(null == friend)
			return;
		
		// Only a row already in the grid is refreshed, and its position does not change.
		FriendIcon icon = m_FriendGrid.GetItem(friend.RoleID);
		
		if(null == icon)
			return;
		
		icon.Init(friend.RoleID, friend.Head,friend.HeadFrame, friend.Name, friend.Level, friend.Vip, friend.Online);
	}
	
	void OnIntroInit(FriendIcon icon, int data)
	{
		if(m_IntroList.ContainsKey(data))
		{
			Friend friend = m_IntroList[data];
			icon.Init(friend.RoleID, friend.Head, friend.HeadFrame,friend.Name, friend.Level, friend.Vip, friend.Online);
			icon.EnableAdd(true);
			icon.OnClickAdd = OnBtnIntroAdd;
		}
	}

	/// <summary>
	/// Holds the id picked from a recommendation row until the yes/no box answers, because the
	/// callback receives no id.
	/// </summary>
	int roleIdTemp;

	void OnBtnIntroAdd(int roleId)
	{
		if(FriendData.Instance.m_FriendList.Count >= DataLoad.Instance.enumValue("FriendMax"))
		{
            SceneCommon.Instance.ShowTips(DataLoad.Instance.GetClientTips("UI_Friend3"));
			return;
		}
        roleIdTemp = roleId; 
        // The friend limit is checked here, before confirmation, and not again in the callback.
        SceneCommon.Instance.OpenMessageBoxYesNo(DataLoad.Instance.GetClientTips("UI_Friend4"), SendRequestYesNo2);

	}
	void SendRequestYesNo2(bool value, object param)
	{
		if(value)
		{
			// The row leaves the list and the grid before the request is sent, so it does not come
			// back until the next refresh, whatever the server answers.
			if(m_IntroList.ContainsKey(roleIdTemp))
			{
				Friend friend = m_IntroList[roleIdTemp];
				m_IntroList.Remove(roleIdTemp);
				m_IntroGrid.RemoveItem(roleIdTemp);
                FirstShow = true;
				NetMsg.Instance.SendRequestAddFriend(friend.Name,0);
			}
		}
	}

	public void OnBtnIntroRefresh()
	{
		NetMsg.Instance.SendFriendRecommended();
	}
	
	public void OnBtnIntroAddAll()
	{
		if(FriendData.Instance.m_FriendList.Count >= DataLoad.Instance.enumValue("FriendMax"))
		{
            SceneCommon.Instance.ShowTips(DataLoad.Instance.GetClientTips("UI_Friend3"));
			return;
		}
        SceneCommon.Instance.OpenMessageBoxYesNo(DataLoad.Instance.GetClientTips("UI_Friend4"), SendRequestYesNo3);
	}
	void SendRequestYesNo3(bool value, object param)
	{
		if(value)
		{
            FirstShow = true;
			// The limit was checked once before the box; this loop sends one request, by name with
			// id 0, for every recommended player.
			foreach(KeyValuePair<int, Friend> pair in m_IntroList)
			{
				NetMsg.Instance.SendRequestAddFriend(pair.Value.Name,0);
			}
			m_IntroList.Clear();
			// Rebuilding with an empty list clears the grid.
			m_IntroGrid.Init(new List<int>(), OnIntroInit);
		}
	}
	
	public void OnBtnIntroClose()
	{
		m_FriendRoot.SetActiveEx(true);
		m_ApplyRoot.SetActiveEx(false);
		m_IntroRoot.SetActiveEx(false);
	}
	
	
	// ==============好友申请
	
	void OnApplyInit(FriendIcon icon, int data)
	{
		Friend friend = FriendData.Instance.GetApply(data);
		if(null == friend)
			return;
		
		icon.Init(friend.RoleID, friend.Head,friend.HeadFrame, friend.Name, friend.Level, friend.Vip, friend.Online);
		icon.EnableAdd(true);
		icon.OnClickAdd = OnBtnAgree;
	}
	
	void OnBtnAgree(int roleId)
	{
		Friend friend = FriendData.Instance.GetApply(roleId);
		if(null == friend)
			return;
		
		if(FriendData.Instance.m_FriendList.Count >= DataLoad.Instance.enumValue("FriendMax"))
		{
            SceneCommon.Instance.ShowTips(DataLoad.Instance.GetClientTips("UI_Friend3"));
			return;
		}
		
		// The application is dropped locally without waiting for a reply; the friend row arrives
		// later through OnFriendAdd.
		NetMsg.Instance.SendFriendDispose(friend.Name, true, friend.RoleID);
		FriendData.Instance.RemoveApply(roleId);
		m_NumTip.DecreaseNum();
		m_ApplyGrid.RemoveItem(roleId);
	}
	
	public void OnBtnApplyRefuceAll()
	{
		// Refusals are sent first, then the local list is cleared, and DelegateApplyRemove
		// listeners are called with 0 once for the whole batch.
		foreach(KeyValuePair<int, Friend> pair in FriendData.Instance.m_ApplyList)
		{
			NetMsg.Instance.SendFriendDispose(pair.Value.Name, false, pair.Value.RoleID);
		}
		
		FriendData.Instance.m_ApplyList.Clear();
		if(null != FriendData.DelegateApplyRemove)
			FriendData.DelegateApplyRemove(0);
		m_NumTip.SetNum(0);
		m_ApplyGrid.Init(new List<int>(), OnApplyInit);
	}
	
	public void OnBtnApplyAgreeAll()
	{
		// The limit is checked once before accepting every application in the loop below.
		if(FriendData.Instance.m_FriendList.Count >= DataLoad.Instance.enumValue("FriendMax"))
		{
            SceneCommon.Instance.ShowTips(DataLoad.Instance.GetClientTips("UI_Friend3"));
			return;
		}
		
		foreach(KeyValuePair<int, Friend> pair in FriendData.Instance.m_ApplyList)
		{
			NetMsg.Instance.SendFriendDispose(pair.Value.Name, true, pair.Value.RoleID);
		}
		
		FriendData.Instance.m_ApplyList.Clear();
		if(null != FriendData.DelegateApplyRemove)
			FriendData.DelegateApplyRemove(0);
		
		m_NumTip.SetNum(0);
		m_ApplyGrid.Init(new List<int>(), OnApplyInit);
	}
	
	public void OnBtnApplyClose()
	{
		m_FriendRoot.SetActiveEx(true);
		m_ApplyRoot.SetActiveEx(false);
		m_IntroRoot.SetActiveEx(false);
	}
	
	
	// ===============写邮件
	void OnMailWriteRes(msgSendMailRes msg)
	{

        // The send result is confirmed in a message box, and closing it hides the write-mail page.
        SceneCommon.Instance.OpenMessageBox(DataLoad.Instance.GetClientTips("UI_Friend12"), OnMailWriteCallBack);
	}
	
	void OnMailWriteCallBack(bool yes, object param)
	{
		m_WriteMail.SetActiveEx(false);
	}


}
