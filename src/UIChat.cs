/*
 * Drives a chat window with tabs for camp, world, guild and whisper channels plus a block-list
 * tab, and sends typed messages after mute, length, blocked-word and rate checks. Each tab toggle
 * sets the outgoing channel in _sendType and the accepted incoming channels in _receiveType, then
 * reloads _chatList from ChatData. OnMsgChat, subscribed in Start, uses those two fields to insert
 * new messages at the top and clear the current tab's unread counter. Tapping a sender's icon
 * stores that sender in the _choose fields, which the popup buttons then use to whisper, add a
 * friend or block. A global press handler closes the sender popup or the guild member menu when
 * the press lands outside them.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using clientmsg;

/// <summary>
/// Unity component placed on a UIForm; serialized references are wired in the scene, and state is
/// kept in the private fields below.
/// </summary>
public class UIChat : UIForm
{
    [SerializeField]
    ChatGrid _grid;

    [SerializeField]
    NumTip _tipCamp;
    [SerializeField]
    NumTip _tipWorld;
    [SerializeField]
    NumTip _tipGuild;
    [SerializeField]
    NumTip _tipFriend;

    [SerializeField]
    UIToggle _toggleCamp;
    [SerializeField]
    UIToggle _toggleWorld;
    [SerializeField]
    UIToggle _toggleGuild;
    [SerializeField]
    UIToggle _toggleFriend;
    [SerializeField]
    UIToggle _toggleShield;

    [SerializeField]
    UIInput _inputCamp;
    [SerializeField]
    UIInput _inputWorld;
    [SerializeField]
    UIInput _inputGuild;
    [SerializeField]
    UIInput _inputFriend;

    [SerializeField]
    UILabel _labelFriend;

    [SerializeField]
    FriendGrid _friendGrid;

    [SerializeField]
    ChatGuildMemberGrid _memberGrid;

    [SerializeField]
    GameObject _buttonChat;
    [SerializeField]
    GameObject _tipTopWidget;

    [SerializeField]
    ChatGuildMemberMenu _memberMenu;

    [SerializeField]
    Camera _cameraChat;
    [SerializeField]
    Camera _cameraMember;
    [SerializeField]
    Camera _menu;

    [SerializeField]
    ChatRecordGrid _whisperGrid;

    [SerializeField]
    GameObject _buttonAddFriend;
    [SerializeField]
    GameObject _buttonShield;
    
    [SerializeField]
    ChatHorn _chatHorn;

    [SerializeField]
    GameObject _COCunlockBtn;

    [SerializeField]
    ChatBlackListGrid _chatBlackListGrid;

    /// <summary>
    /// Real-time stamp of the last accepted camp, world or guild send; all three share it for the
    /// 5-second limit. Whisper sends do not read it. It starts at 0.
    /// </summary>
    private float _nowTime;
    /// <summary>
    /// Tracks whether the whisper-record list is shown; flipped by OnBtnFriendRecord and reset to
    /// false when the sender popup is closed by an outside press.
    /// </summary>
    private bool _toggleWhisper;
    /// <summary>
    /// Sender picked by ButtonChatIcon; OnBtnFriendChat, OnBtnIntroAdd, OnBtnShield and
    /// SendRequestYesNo act on this name.
    /// </summary>
    private string _chooseName = string.Empty;
    /// <summary>
    /// Head and head frame of the picked sender, stored with the name so OnBtnShield can pass them
    /// to AddBlackList.
    /// </summary>
    private int _chooseHead;
    private int _chooseHeadFrame;
    /// <summary>
    /// Guild boss team name held while a team link is prefilled in the guild input; OnInputGuild
    /// reads it and clears it after a send, and the non-guild toggles also clear it.
    /// </summary>
    private string _guildBossTeamName = string.Empty;

    // 聊天记录
    private List<ChatMsg> _chatList = new List<ChatMsg>();
    // 当前发送的消息类型
    private enumChatType _sendType = enumChatType.ENUM_CHATTYPE_WORLD;
    /// <summary>
    /// Channels whose incoming messages are shown; this starting set matches the world tab and the
    /// world default of _sendType.
    /// </summary>
    private List<enumChatType> _receiveType = new List<enumChatType>
    {
		enumChatType.ENUM_CHATTYPE_GM,
		enumChatType.ENUM_CHATTYPE_SYS,
		enumChatType.ENUM_CHATTYPE_WORLD,
		enumChatType.ENUM_CHATTYPE_HORN
	};

	/// <summary>
	/// Runs once: hooks the global press and chat delegates, fills the friend list and plays the
	/// open sound.
	/// </summary>
	private void Start ()
    {
        // Both handlers are removed in OnDestroy; the delegates are reached through their types,
        // so without that they would keep calling a destroyed component.
        UICamera.onPress += ClosebtnChat;
        ChatData.DelegateChat += OnMsgChat;

        List<Friend> allFriendlist = new List<Friend>(CsharpSingleton<FriendData>.Instance.m_FriendList.Values);
        // Online friends get negative keys, so they sort first, higher RoleID first; offline
        // friends follow in rising RoleID. Example: online 10 → -10, online 5 → -5, offline 3 → 3,
        // giving 10, 5, 3.
        allFriendlist.Sort((a,b) => { return (!a.Online ? a.RoleID : -a.RoleID) - (!b.Online ? b.RoleID : -b.RoleID); });
        List<int> friendIDlist =new List<int>();
        foreach (var item in allFriendlist)
        {
            friendIDlist.Add(item.RoleID);
        }
        // The grid receives only role IDs; OnFriendInit looks each one up again in FriendData.
        _friendGrid.Init(friendIDlist, OnFriendInit);

        NGUITools.PlaySound(CsharpSingleton<PSLoadPrefab>.Instance.GetAudioClip("jiemian"));
    }

    /// <summary>
    /// Runs each time the window is enabled, so the lock button follows the player's current level
    /// against the ClashChatLevel setting.
    /// </summary>
    void OnEnable()
    {
        bool isLock = PlayerData.Instance.Level < CsharpSingleton<DataLoad>.Instance.enumValue("ClashChatLevel");
        _COCunlockBtn.SetActiveEx(isLock);
    }

    void OnDestroy ()
    {
        ChatData.DelegateChat -= OnMsgChat;
        UICamera.onPress -= ClosebtnChat;
    }

    /// <summary>
    /// exData names the tab to open: "Camp", "World" or "Guild"; any other string is taken as a
    /// whisper target name. A null argument leaves the tabs as they are.
    /// </summary>
    public override void OnShowForm(object exData)
    {
        if (exData == null)
        {
            return;
        }

        // Set before the type checks, so a named tab below still wins over it.
        if (CsharpSingleton<GlobalSet>.Instance.GuildMail)
        {
            _toggleFriend.value = true;
        }

        string type = (string)exData;
        if ("Camp" == type)
        {
            _toggleCamp.value = true;
            return;
        }

        if ("World" == type)
        {
            _toggleWorld.value = true;
            return;
        }

        if ("Guild" == type)
        {
            _toggleGuild.value = true;

            // When CanShowGuildTip is set and a team name exists, the guild input is prefilled
            // with a tip text plus a [url=teamID,raidID,chapterID] link around the green,
            // underlined team name. If the flag is set but the name is blank, the input is left as
            // it is.
            if (CsharpSingleton<GuildData>.Instance.CanShowGuildTip)
            {
                if (!CsharpSingleton<GuildData>.Instance.GuildBossTeamName.IsNullOrBlank())
                {
                    _guildBossTeamName = CsharpSingleton<GuildData>.Instance.GuildBossTeamName;
                    string guildContext = CsharpSingleton<DataLoad>.Instance.GetClientTips("UIChat12") + 
                                          "[url=" + CsharpSingleton<GuildData>.Instance.GuildBossTeamID + "," +
                                          CsharpSingleton<GuildData>.Instance.RaidEctypeId + "," +
                                          CsharpSingleton<GuildData>.Instance.ChapterID + "]" + 
                                          "[u][4eff00]" + _guildBossTeamName + "[-][/u][/url]";
                    _inputGuild.value = guildContext;
                }
            }
            else
            {
                _inputGuild.value = string.Empty;
            }

            return;
        }

        // Fallback: exData is a player name, so the whisper tab opens with that target.
        _toggleFriend.value = true;
        _labelFriend.text = type;
    }

    #region toggle

    /// <summary>
    /// Toggle handlers run on both check and uncheck; each acts only when its own toggle becomes
    /// checked.
    /// </summary>
    public void OnToggleCamp()
    {
        if (_toggleCamp.value)
        {
            _guildBossTeamName = string.Empty;

            CsharpSingleton<ChatData>.Instance.CampChatNum = 0;
            
            // Camp sends on the channel ChatData reports as CampChatType and also shows plain
            // camp-type messages.
            _sendType = CsharpSingleton<ChatData>.Instance.CampChatType;
            _receiveType = new List<enumChatType>
            {
                CsharpSingleton<ChatData>.Instance.CampChatType,
                enumChatType.ENUM_CHATTYPE_CAMP
            };

            _grid.SetActiveEx(true);
            // GetChatListLast builds the list for the given channels; OnMsgChat later inserts into
            // this same list.
            _chatList = CsharpSingleton<ChatData>.Instance.GetChatListLast(_receiveType);
            _grid.Init(_chatList, OnItemInit);

            // Emptying and hiding the block-list grid undoes what OnToggleShield shows.
            _chatBlackListGrid.Init(new List<BlackListInfo>(), OnBlackListItemInit);
            _chatBlackListGrid.SetActiveEx(false);
            
            SetTips();
        }
    }

    public void OnToggleWorld()
    {
        if (_toggleWorld.value)
        {
            _guildBossTeamName = string.Empty;

            CsharpSingleton<ChatData>.Instance.WorldChatNum = 0;
            
            _sendType = enumChatType.ENUM_CHATTYPE_WORLD;
            _receiveType = new List<enumChatType>
            {
                enumChatType.ENUM_CHATTYPE_GM,
                enumChatType.ENUM_CHATTYPE_SYS,
                enumChatType.ENUM_CHATTYPE_WORLD,
                enumChatType.ENUM_CHATTYPE_HORN
            };

            _grid.SetActiveEx(true);
            _chatList = CsharpSingleton<ChatData>.Instance.GetChatListLast(_receiveType);
            _grid.Init(_chatList, OnItemInit);

            _chatBlackListGrid.Init(new List<BlackListInfo>(), OnBlackListItemInit);
            _chatBlackListGrid.SetActiveEx(false);
            
            SetTips();
        }
    }

    /// <summary>
    /// Unlike the other tabs, this one keeps _guildBossTeamName, so a team link prefilled by
    /// OnShowForm is still there when the guild input is sent.
    /// </summary>
    public void OnToggleGuild()
    {
        if (_toggleGuild.value)
        {
            CsharpSingleton<ChatData>.Instance.GuildChatNum = 0;

            _sendType = enumChatType.ENUM_CHATTYPE_GUILD;
            _receiveType = new List<enumChatType>
            {
                enumChatType.ENUM_CHATTYPE_GUILD,
                enumChatType.ENUM_CHATTYPE_GUILD_SYS
            };

            _grid.SetActiveEx(true);
            _chatList = CsharpSingleton<ChatData>.Instance.GetChatListLast(_receiveType);
            _grid.Init(_chatList, OnItemInit);

            _chatBlackListGrid.Init(new List<BlackListInfo>(), OnBlackListItemInit);
            _chatBlackListGrid.SetActiveEx(false);
            
            SetTips();
        }
    }

    public void OnToggleFriend()
    {
        if (_toggleFriend.value)
        {
            _guildBossTeamName = string.Empty;

            CsharpSingleton<ChatData>.Instance.WhisperChatNum = 0;
            
            _sendType = enumChatType.ENUM_CHATTYPE_USER;
            _receiveType = new List<enumChatType>
            {
                enumChatType.ENUM_CHATTYPE_USER
            };

            _grid.SetActiveEx(true);
            _chatList = CsharpSingleton<ChatData>.Instance.GetChatListLast(_receiveType);
            _grid.Init(_chatList, OnItemInit);


            _chatBlackListGrid.Init(new List<BlackListInfo>(), OnBlackListItemInit);
            _chatBlackListGrid.SetActiveEx(false);
            
            SetTips();
        }
    }

    /// <summary>
    /// Shield tab: the empty receive list makes OnMsgChat skip every incoming message, and
    /// ENUM_CHAT_NONE does not reset any unread counter there. The chat grid is emptied and hidden,
    /// and the block list is shown instead.
    /// </summary>
    public void OnToggleShield()
    {
        if (_toggleShield.value)
        {
            _sendType = enumChatType.ENUM_CHAT_NONE;
            _receiveType = new List<enumChatType>
            {
            };
			
            _chatList = new List<ChatMsg>();

            _grid.Init(_chatList, OnItemInit);
            
            _grid.SetActiveEx(false);


            _chatBlackListGrid.SetActiveEx(true);
            _chatBlackListGrid.Init(CsharpSingleton<ChatData>.Instance.GetBlackListInfoList(), OnBlackListItemInit);


            SetTips();
        }
    }

    #endregion

    #region 脟茅脕脛脢盲脠毛脛脷脠脻

    /// <summary>
    /// Checks run in order: mute, empty, length over 80, blocked word, then the shared 5-second
    /// limit. The first failing check shows its message and stops.
    /// </summary>
    public void OnInputCamp()
    {
        if (DateTimeHelper.Now < PlayerData.Instance.ShutupTime)
        {
            TimeSpan tis = PlayerData.Instance.ShutupTime - DateTimeHelper.Now;
            // TimeSpan.Minutes is only the minutes part (0–59), so 1 h 5 min left formats as 5.
            SceneCommon.Instance.OpenMessageBox(String.Format(CsharpSingleton<DataLoad>.Instance.GetClientTips("UIChat1"), tis.Minutes));

            return;
        }

		string value = _inputCamp.value;
        if (value.IsNullOrBlank())
        {
            return;
        }

        if (value.Length > 80)
        {
            SceneCommon.Instance.ShowTips(CsharpSingleton<DataLoad>.Instance.GetClientTips("UIChat2"), true);
            return;
        }

        string badword = CsharpSingleton<DataLoad>.Instance.MatchWordBlock(value);
        if (!badword.IsNullOrBlank())
        {
            SceneCommon.Instance.ShowTips(CsharpSingleton<DataLoad>.Instance.GetClientTips("UIChat3") + "[" + badword + "]", true);
            return;
        }

		// Example: last send at 100.0 s, now 103.2 s gives 3.2 < 5, so the rate tip shows instead
		// of sending.
		if (Time.realtimeSinceStartup - _nowTime >= 5)
        {
			NetMsg.Instance.SendChatToMessage(_sendType, string.Empty, value);

            _nowTime = Time.realtimeSinceStartup;
        }
        else
        {
            SceneCommon.Instance.ShowTips(CsharpSingleton<DataLoad>.Instance.GetClientTips("UIChat4"), true);
        }

        // Reached on a send or a rate-limit refusal, so in both cases the typed text is cleared.
        _inputCamp.value = string.Empty;
    }

    public void OnInputWorld()
    {
        // VIP table row for the player's VIP level; no row means no send and no message.
        var data = CsharpSingleton<DataLoad>.Instance.GetVIP(PlayerData.Instance.Vip);
        if (null == data)
        {
            return;
        }

        if (!data.IsWorldMessage)
        {
            SceneCommon.Instance.ShowTips(CsharpSingleton<DataLoad>.Instance.GetClientTips("UIChat17"), true);
            return;
        }

        if (DateTimeHelper.Now < PlayerData.Instance.ShutupTime)
        {
            TimeSpan tis = PlayerData.Instance.ShutupTime - DateTimeHelper.Now;
            SceneCommon.Instance.OpenMessageBox(String.Format(CsharpSingleton<DataLoad>.Instance.GetClientTips("UIChat1"), tis.Minutes));

            return;
        }

        string value = _inputWorld.value;
        if (value.IsNullOrBlank())
        {
            return;
        }

        if (value.Length > 80)
        {
            SceneCommon.Instance.ShowTips(CsharpSingleton<DataLoad>.Instance.GetClientTips("UIChat2"), true);
            return;
        }

        string badword = CsharpSingleton<DataLoad>.Instance.MatchWordBlock(value);
        if (!badword.IsNullOrBlank())
        {
            SceneCommon.Instance.ShowTips(CsharpSingleton<DataLoad>.Instance.GetClientTips("UIChat3") + "[" + badword + "]", true);
            return;
        }

        if (Time.realtimeSinceStartup - _nowTime >= 5)
        {
            NetMsg.Instance.SendChatToMessage(_sendType, string.Empty, value);

            _nowTime = Time.realtimeSinceStartup;

            // The first world message of the day also sends the world-chat daily report once,
            // tracked by the daily record flag.
            if (!PlayerData.Instance.m_DailyRecord.WorldChat)
            {
                NetMsg.Instance.SendMsgWorldChat();
                PlayerData.Instance.m_DailyRecord.WorldChat = true;
            }
        }
        else
        {
            SceneCommon.Instance.ShowTips(CsharpSingleton<DataLoad>.Instance.GetClientTips("UIChat4"), true);
        }

        _inputWorld.value = string.Empty;
    }

    /// <summary>
    /// Whisper: the target is the name on _labelFriend, and no 5-second limit applies. Sending to
    /// one's own name does nothing.
    /// </summary>
    public void OnInputFriend()
    {
        if (DateTimeHelper.Now < PlayerData.Instance.ShutupTime)
        {
            TimeSpan tis = PlayerData.Instance.ShutupTime - DateTimeHelper.Now;
            SceneCommon.Instance.OpenMessageBox(String.Format(CsharpSingleton<DataLoad>.Instance.GetClientTips("UIChat1"), tis.Minutes));

            return;
        }

        string name = _labelFriend.text;
        if (name.IsNullOrBlank())
        {
            SceneCommon.Instance.ShowTips(CsharpSingleton<DataLoad>.Instance.GetClientTips("UIChat5"), true);
            return;
        }

        if (name == PlayerData.Instance.Name)
        {
            return;
        }

        string value = _inputFriend.value;
        if (value.IsNullOrBlank())
        {
            return;
        }

        if (value.Length > 80)
        {
            SceneCommon.Instance.ShowTips(CsharpSingleton<DataLoad>.Instance.GetClientTips("UIChat2"), true);
            return;
        }

        string badword = CsharpSingleton<DataLoad>.Instance.MatchWordBlock(value);
        if (!badword.IsNullOrBlank())
        {
            SceneCommon.Instance.ShowTips(CsharpSingleton<DataLoad>.Instance.GetClientTips("UIChat3") + "[" + badword + "]", true);
            return;
        }

        NetMsg.Instance.SendChatToMessage(_sendType, name, value);

        _inputFriend.value = string.Empty;
    }

    /// <summary>
    /// For the length and blocked-word checks, the team name is appended to the typed text, so a
    /// prefilled link counts toward the 80-character limit.
    /// </summary>
    public void OnInputGuild()
    {
        if (DateTimeHelper.Now < PlayerData.Instance.ShutupTime)
        {
            TimeSpan tis = PlayerData.Instance.ShutupTime - DateTimeHelper.Now;
            SceneCommon.Instance.OpenMessageBox(String.Format(CsharpSingleton<DataLoad>.Instance.GetClientTips("UIChat1"), tis.Minutes));

            return;
        }

        string value = _inputGuild.value + _guildBossTeamName;
        if (value.IsNullOrBlank())
        {
            return;
        }

        if (value.Length > 80)
        {
            SceneCommon.Instance.ShowTips(CsharpSingleton<DataLoad>.Instance.GetClientTips("UIChat6"), true);
            return;
        }

        string badword = CsharpSingleton<DataLoad>.Instance.MatchWordBlock(value);
        if (!badword.IsNullOrBlank())
        {
            SceneCommon.Instance.ShowTips(CsharpSingleton<DataLoad>.Instance.GetClientTips("UIChat3") + "[" + badword + "]", true);
            return;
        }

        if (CsharpSingleton<GuildData>.Instance.GuildID == 0)
        {
            SceneCommon.Instance.ShowTips(CsharpSingleton<DataLoad>.Instance.GetClientTips("UIChat7"), true);
            return;
        }

        if (Time.realtimeSinceStartup - _nowTime >= 5)
        {
            // With a team link pending, the text is sent as typed, without the appended name, and
            // only from the guild tab. Otherwise the UIChat8 tip shows and the input is kept.
            if (!_guildBossTeamName.IsNullOrBlank())
            {
                if (!_toggleGuild.value)
                {
                    SceneCommon.Instance.ShowTips(CsharpSingleton<DataLoad>.Instance.GetClientTips("UIChat8"), true);
                    return;
                }

                value = _inputGuild.value;
            }

            NetMsg.Instance.SendChatToMessage(_sendType, string.Empty, value);

            // After a send the link is used up: the name is cleared and GuildData stops offering
            // it on the next OnShowForm.
            _guildBossTeamName = string.Empty;
            CsharpSingleton<GuildData>.Instance.CanShowGuildTip = false;

            _nowTime = Time.realtimeSinceStartup;
        }
        else
        {
            SceneCommon.Instance.ShowTips(CsharpSingleton<DataLoad>.Instance.GetClientTips("UIChat4"), true);
        }

        _inputGuild.value = string.Empty;
    }

    #endregion

    #region 脟茅脕脛脳峄脤芦

    public void OnBtnFriend()
    {
        _friendGrid.SetActiveEx(true);
	}

    /// <summary>
    /// Alternates showing and hiding the recent whisper names; each time it opens, the list is
    /// rebuilt from ChatData.WhisperName.
    /// </summary>
    public void OnBtnFriendRecord()
    {
        if (_toggleWhisper)
        {
            _whisperGrid.SetActiveEx(false);
        }
        else
        {
            _whisperGrid.Init(CsharpSingleton<ChatData>.Instance.WhisperName, WhisperItemInit);
            _whisperGrid.SetActiveEx(true);
        }

        _toggleWhisper = !_toggleWhisper;
    }

    /// <summary>
    /// Each record cell calls OnBtnWhisperSelect with its name when picked.
    /// </summary>
    void WhisperItemInit(ChatRecordCell cell, string name)
    {
		cell.Init(name, OnBtnWhisperSelect);
	}

    /// <summary>
    /// Makes the picked name the whisper target; it does not switch to the whisper tab.
    /// </summary>
    void OnBtnWhisperSelect(string name)
    {
		_whisperGrid.SetActiveEx(false);
		_labelFriend.text = name;
	}

    public void OnBtnFriendClose()
    {
        _friendGrid.SetActiveEx(false);
	}

	/// <summary>
	/// Lists guild members other than the player, matched by name, in SortMember order.
	/// </summary>
	public void OnBtnGuild()
	{
		List<GuildMember> memberList = new List<GuildMember>(CsharpSingleton<GuildData>.Instance.MemberList.Count);
        foreach (KeyValuePair<string, GuildMember> kvp in CsharpSingleton<GuildData>.Instance.MemberList)
		{
			if (kvp.Value.Name != PlayerData.Instance.Name)
			{
				memberList.Add(kvp.Value);
			}
		}

		memberList.Sort(SortMember);

		_memberGrid.Init(memberList, OnMemberInit);
        _memberGrid.SetActiveEx(true);
	}

	public void OnBtnMemberClose()
	{
		_memberGrid.SetActiveEx(false);
	}

    /// <summary>
    /// The horn panel is optional; when it is not assigned, the button does nothing.
    /// </summary>
    public void OnBtnChatHorn()
    {
        if (null == _chatHorn)
        {
            return;
        }

        _chatHorn.Init();
        _chatHorn.SetActiveEx(true);
    }

    /// <summary>
    /// Tapping a member's name calls OnBtnMember, which positions and opens the member menu.
    /// </summary>
    private void OnMemberInit(FriendIcon icon, GuildMember member)
	{
		icon.Init(0, member.Head, member.HeadFrame, member.Name, member.Level, 0, member.Online, false);
		icon.ShowWrestle(false);
        icon.OnSelectName = OnBtnMember;
	}

    /// <summary>
    /// Comparer: online members first (bool true compares above false, so the result is negated),
    /// then lower OfficeID, then higher Level. Example: two online members with OfficeID 1 and 2
    /// sort 1 before 2 whatever their levels.
    /// </summary>
    private int SortMember(GuildMember x, GuildMember y)
	{
		int compare = x.Online.CompareTo(y.Online);
		if (compare != 0)
		{
			return -compare;
		}

		compare = x.OfficeID.CompareTo(y.OfficeID);
		if (compare != 0)
		{
			return compare;
		}

		compare = y.Level.CompareTo(x.Level);
		
		return compare;
	}

	/// <summary>
	/// Moves the member menu to the tapped icon's height: the icon's viewport point under
	/// _cameraMember is mapped into world space under _menu, y is capped at 3013.059, and the menu
	/// keeps its own x and z.
	/// </summary>
	private void RepositionMemberMenu(GameObject go)
	{
        Vector3 pos = _cameraMember.WorldToViewportPoint(go.transform.position);
		pos = _menu.ViewportToWorldPoint(pos);
        if (pos.y > 3013.059)
        {
            pos.y = 3013.059f;
        }

		_memberMenu.transform.position = new Vector3(_memberMenu.transform.position.x, pos.y, _memberMenu.transform.position.z);
	}

    /// <summary>
    /// The menu keeps the member's name in RoleName; the chat, add-friend and team-link buttons all
    /// read it.
    /// </summary>
    public void OnBtnMember(GameObject go, string memberName)
	{
		RepositionMemberMenu(go);

		_memberMenu.RoleName = memberName;
        _memberMenu.SetActiveEx(true);
	}

    /// <summary>
    /// Switches to the whisper tab with the menu's member as target and closes the menu and member
    /// list.
    /// </summary>
    public void OnBtnMemberChat()
    {
        _toggleFriend.value = true;
        _labelFriend.text = _memberMenu.RoleName;
		_memberMenu.SetActiveEx(false);
        _memberGrid.SetActiveEx(false);
    }

	/// <summary>
	/// Closes the menu, then checks in order: name present, not the player, not already a friend,
	/// friend list below FriendMax. After that it asks for confirmation, and OnMsgBoxAddMember
	/// sends the request.
	/// </summary>
	public void OnBtnIntroMember()
	{
		_memberMenu.SetActiveEx(false);

		if (string.IsNullOrEmpty(_memberMenu.RoleName))
		{
			return;
		}

		if (PlayerData.Instance.Name == _memberMenu.RoleName)
		{
			return;
		}

        if (CsharpSingleton<FriendData>.Instance.IsFriendFromName(_memberMenu.RoleName))        
        {
            SceneCommon.Instance.ShowTips(CsharpSingleton<DataLoad>.Instance.GetClientTips("UIChat9"), true);
            return;
        }

        if (CsharpSingleton<FriendData>.Instance.m_FriendList.Count >= CsharpSingleton<DataLoad>.Instance.enumValue("FriendMax"))
        {
            SceneCommon.Instance.ShowTips(CsharpSingleton<DataLoad>.Instance.GetClientTips("UIChat10"), true);
            return;
        }

        SceneCommon.Instance.OpenMessageBoxYesNo(CsharpSingleton<DataLoad>.Instance.GetClientTips("UIChat11"), OnMsgBoxAddMember);
    }

	/// <summary>
	/// Whispers the guild boss team link, followed by the UIChat13 text, to the menu's member.
	/// Without a team name it shows a tip instead. The member list closes only on a send.
	/// </summary>
	public void OnBtnIntroGroup()
	{
		_memberMenu.SetActiveEx(false);

		if (string.IsNullOrEmpty(_memberMenu.RoleName))
		{
			return;
		}

        if (!CsharpSingleton<GuildData>.Instance.GuildBossTeamName.IsNullOrBlank())
        {
            string guildContext = CsharpSingleton<DataLoad>.Instance.GetClientTips("UIChat12") +
                                  "[url=" + CsharpSingleton<GuildData>.Instance.GuildBossTeamID + "," +
                                  CsharpSingleton<GuildData>.Instance.RaidEctypeId + "," +
                                  CsharpSingleton<GuildData>.Instance.ChapterID + "]" +
                                  "[u][4eff00]" + CsharpSingleton<GuildData>.Instance.GuildBossTeamName + "[-][/u][/url]" +
                                  CsharpSingleton<DataLoad>.Instance.GetClientTips("UIChat13");
            NetMsg.Instance.SendChatToMessage(enumChatType.ENUM_CHATTYPE_USER, _memberMenu.RoleName, guildContext);
            _memberGrid.SetActiveEx(false);
        }
        else
        {
            SceneCommon.Instance.ShowTips(CsharpSingleton<DataLoad>.Instance.GetClientTips("UIChat14"), true);
        }
    }
	
	/// <summary>
	/// The friend cap is checked again on confirmation, because the list can change while the
	/// dialog is open.
	/// </summary>
	private void OnMsgBoxAddMember(bool value, object param)
	{
		if (value && !_memberMenu.RoleName.IsNullOrBlank())
		{
            if (CsharpSingleton<FriendData>.Instance.m_FriendList.Count >= CsharpSingleton<DataLoad>.Instance.enumValue("FriendMax"))
            {
                SceneCommon.Instance.ShowTips(CsharpSingleton<DataLoad>.Instance.GetClientTips("UIChat10"), true);
                return;
            }
                        
            NetMsg.Instance.SendRequestAddFriend(_memberMenu.RoleName, 0);
            SceneCommon.Instance.ShowTips(CsharpSingleton<DataLoad>.Instance.GetClientTips("UIChat15"), true);
		}
	}

    #endregion

    /// <summary>
    /// Closes this window; if the FriendMail flag is set, it is cleared and the friend window opens
    /// next.
    /// </summary>
    public void OnBtnClose()
    {
        CsharpSingleton<UIManager>.Instance.CloseUI(UIID);

        if (CsharpSingleton<GlobalSet>.Instance.FriendMail)
        {
            CsharpSingleton<GlobalSet>.Instance.FriendMail = false;

            SceneCommon.Instance.OpenUI(UIFlag.UI_Friend, null);
        }
    }
    
    /// <summary>
    /// Each chat cell reports icon taps to ButtonChatIcon.
    /// </summary>
    private void OnItemInit(ChatCell cell, ChatMsg data)
    {
        cell.DelegateChatButtonDown = ButtonChatIcon;
        cell.Init(data);
    }
    private void OnBlackListItemInit(ChatBlackListCell cell, BlackListInfo data)
    {
        cell.DelegateChatButtonDown = OnButtonBlackListIcon;
        cell.Init(data);
    }
    /// <summary>
    /// Unblocks the tapped name, then rebuilds the whole block-list grid from ChatData.
    /// </summary>
    private void OnButtonBlackListIcon(GameObject go, string name)
    {
        CsharpSingleton<ChatData>.Instance.RemoveBlackList(name);
        _chatBlackListGrid.Init(CsharpSingleton<ChatData>.Instance.GetBlackListInfoList(), OnBlackListItemInit);
    }

    /// <summary>
    /// Handles every chat message ChatData broadcasts. Messages on the current tab's channels go to
    /// index 0, so the newest is on top, in both _chatList and the grid, and that tab's unread
    /// counter is cleared because the player is viewing it. The badges are refreshed even for
    /// messages on other channels, whose counters ChatData may have raised.
    /// </summary>
    private void OnMsgChat(ChatMsg msg)
    {
        if (_receiveType.Contains(msg.Type))
        {
			_chatList.Insert(0, msg);
            _grid.InsertItem(0, msg);

            if (_sendType == enumChatType.ENUM_CHATTYPE_WORLD ||
                _sendType == enumChatType.ENUM_CHATTYPE_SYS ||
                _sendType == enumChatType.ENUM_CHATTYPE_HORN)
            {
                CsharpSingleton<ChatData>.Instance.WorldChatNum = 0;
            }
            else if (_sendType == enumChatType.ENUM_CHATTYPE_GUILD || 
                     _sendType == enumChatType.ENUM_CHATTYPE_GUILD_SYS)
            {
                CsharpSingleton<ChatData>.Instance.GuildChatNum = 0;
            }
            else if (_sendType == enumChatType.ENUM_CHATTYPE_USER)
            {
                CsharpSingleton<ChatData>.Instance.WhisperChatNum = 0;
            }
            else if(CsharpSingleton<ChatData>.Instance.CampChatType == _sendType || 
                _sendType == enumChatType.ENUM_CHATTYPE_CAMP)
            {
                CsharpSingleton<ChatData>.Instance.CampChatNum = 0;
            }
        }
        
        SetTips();
    }

    /// <summary>
    /// Cells whose friend is no longer in FriendData stay uninitialized.
    /// </summary>
    private void OnFriendInit(FriendIcon cell, int roleID)
    {
        Friend friend = CsharpSingleton<FriendData>.Instance.GetFriend(roleID);
        if (friend == null)
        {
            return;
        }

        cell.Init(friend.RoleID, friend.Head, friend.HeadFrame, friend.Name, friend.Level, friend.Vip, friend.Online, true);
        cell.EnableAdd(false);
        cell.OnClick = OnBtnFriendClick;
    }
    
    /// <summary>
    /// Clicking a friend only sets the whisper target and closes the list; the tab stays unchanged.
    /// </summary>
    private void OnBtnFriendClick(int roleId)
    {
        var f = CsharpSingleton<FriendData>.Instance.GetFriend(roleId);
        if (f == null)
        {
            return;
        }

        _labelFriend.SetTextEx(f.Name);
        _friendGrid.SetActiveEx(false);
    }
	#region 脳貌脤氓脕脛脢νPOP脜脿脰脙

	/// <summary>
	/// Same placement as RepositionMemberMenu, for the sender popup, using _cameraChat as the
	/// source camera.
	/// </summary>
	private void RepositionChatMenu(GameObject go)
	{
        Vector3 pos = _cameraChat.WorldToViewportPoint(go.transform.position);
		pos = _menu.ViewportToWorldPoint(pos);
        if (pos.y > 3013.059)
        {
            pos.y = 3013.059f;
        }

		_tipTopWidget.transform.position = new Vector3(_tipTopWidget.transform.position.x, pos.y, _tipTopWidget.transform.position.z);
	}

	/// <summary>
	/// Opens the sender popup for player messages only; GM, system, guild-system and camp-type
	/// messages are ignored.
	/// </summary>
	public void ButtonChatIcon(GameObject go, ChatMsg msg)
	{
		if (msg.Type == enumChatType.ENUM_CHATTYPE_GM || 
            msg.Type == enumChatType.ENUM_CHATTYPE_GUILD_SYS ||
            msg.Type == enumChatType.ENUM_CHATTYPE_SYS || 
            msg.Type == enumChatType.ENUM_CHATTYPE_CAMP)
		{
			return;
		}

		_chooseName = msg.Sender;
        _chooseHead = msg.SendHead;
        _chooseHeadFrame = msg.SendHeadFrame;

		RepositionChatMenu(go);

        _tipTopWidget.SetActiveEx(true);
	}

    /// <summary>
    /// Global press hook; value is true on press-down. A press outside the open sender popup and
    /// its add, chat and shield buttons closes it. Otherwise, a press outside the open member menu
    /// and every object GetAllChildren returns for it closes the menu. The sender popup is checked
    /// first, so only one of the two closes per press.
    /// </summary>
    void ClosebtnChat(GameObject go, bool value)
    {
        if (value == true)
        {
            if (_tipTopWidget.activeSelf == true)
            {
                if (go == _tipTopWidget || go == _buttonAddFriend || go == _buttonChat || go == _buttonShield)
                {
                    return;
                }

                _tipTopWidget.SetActiveEx(false);
                _toggleWhisper = false;
            }
            else if (_memberMenu.gameObject.activeSelf == true)
            {
                if (go == _memberMenu.gameObject)
                {
                    return;
                }

                GameObject[] objAll = _memberMenu.gameObject.GetAllChildren();
                for (int i=0;i<objAll.Length;i++)
                {
                    if (go == objAll[i])
                    {
                        return;
                    }
                }

                _memberMenu.SetActiveEx(false);
            }
        }
    }

	/// <summary>
	/// Uses the sender picked in ButtonChatIcon as the whisper target and switches to the whisper
	/// tab.
	/// </summary>
	public void OnBtnFriendChat()
	{
		if (_chooseName.IsNullOrBlank())
		{
			return;
		}

		_tipTopWidget.SetActiveEx(false);

		_labelFriend.text = _chooseName;
        _toggleFriend.value = true;
	}

	/// <summary>
	/// Refuses a sender who is already a friend by exact name match; otherwise asks for
	/// confirmation, which leads to SendRequestYesNo.
	/// </summary>
	public void OnBtnIntroAdd()
	{
        _tipTopWidget.SetActiveEx(false);

        if (CsharpSingleton<FriendData>.Instance.m_FriendList.Count > 0)
        {
            foreach (KeyValuePair<int, Friend> kvp in CsharpSingleton<FriendData>.Instance.m_FriendList)
			{
                if (kvp.Value.Name.Equals(_chooseName))
				{
					SceneCommon.Instance.ShowTips(CsharpSingleton<DataLoad>.Instance.GetClientTips("UIChat16"), true);

					return;
				}
			}
        }

        SceneCommon.Instance.OpenMessageBoxYesNo(CsharpSingleton<DataLoad>.Instance.GetClientTips("UIChat11"), SendRequestYesNo);
    }

    /// <summary>
    /// With the player below ClashChatLevel, shows the unlock-level tip; at or above it, nothing
    /// happens.
    /// </summary>
    public void OnBtnCOCunlock()
    {
        int toLevel = CsharpSingleton<DataLoad>.Instance.enumValue("ClashChatLevel");
        if (PlayerData.Instance.Level < toLevel)
        {
            SceneCommon.Instance.ShowTips(StringHelper.FormatEx(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_ChatCOCUnlockLevelTip"), toLevel.ToString()), true);
            return;
        }
    }

	/// <summary>
	/// Adds the picked sender to ChatData's block list with head and frame, or reports that the
	/// name is already there; the popup closes in both cases.
	/// </summary>
	public void OnBtnShield()
	{
		if (_chooseName.IsNullOrBlank())
		{
			return;
		}

		_tipTopWidget.SetActiveEx(false);

		if (CsharpSingleton<ChatData>.Instance.InBlackList(_chooseName))
		{
            SceneCommon.Instance.ShowTips(StringHelper.FormatEx("Has been shielding: {0}",_chooseName), true);
            return;
		}

        CsharpSingleton<ChatData>.Instance.AddBlackList(_chooseName, _chooseHead, _chooseHeadFrame);

        SceneCommon.Instance.ShowTips(StringHelper.FormatEx("Have {0} shielding", _chooseName), true);
	}

	/// <summary>
	/// Confirmation callback: rechecks the name and the FriendMax cap before sending the friend
	/// request for the picked sender.
	/// </summary>
	private void SendRequestYesNo(bool value, object param)
	{
		if (value && !_chooseName.IsNullOrBlank())
		{
            if (CsharpSingleton<FriendData>.Instance.m_FriendList.Count >= CsharpSingleton<DataLoad>.Instance.enumValue("FriendMax"))
            {
                SceneCommon.Instance.ShowTips(CsharpSingleton<DataLoad>.Instance.GetClientTips("UIChat10"), true);
                return;
            }

            NetMsg.Instance.SendRequestAddFriend(_chooseName, 0);
			SceneCommon.Instance.ShowTips(CsharpSingleton<DataLoad>.Instance.GetClientTips("UIChat15"), true);
		}
	}

	#endregion

    /// <summary>
    /// Copies ChatData's four unread counters to the tab badges; called after each tab switch and
    /// each incoming message.
    /// </summary>
    private void SetTips()
    {
        _tipCamp.SetNum(CsharpSingleton<ChatData>.Instance.CampChatNum);
        _tipWorld.SetNum(CsharpSingleton<ChatData>.Instance.WorldChatNum);
        _tipGuild.SetNum(CsharpSingleton<ChatData>.Instance.GuildChatNum);
        _tipFriend.SetNum(CsharpSingleton<ChatData>.Instance.WhisperChatNum);
    }
}
