extern alias server;
using System.Linq;
using UnityEngine;
using Xunit;

// The screens of guild, friends, mail, chat, rank and camp war.
public class SocialTests
{
    // the guild from its building in the city, which opens at level 20: the seed's role (12) is raised for the tap and put back
    static void Guild()
    {
        // The level is pushed as a full role update, so the rest of the role keeps its values.
        Play.RoleLevel(20);
        Play.Tap("zhucheng_gonghui");
        Assert.True(Play.Until(() => Shown() == UIFlag.UI_Guild), "the guild opens");
        // The guild screen stays open after the level drops back, and the wait lets the level push
        // settle before the caller goes on.
        Play.RoleLevel(12);
        Play.Run("wait 1");
    }

    // the world chat: from a friend's chat button (the friends' list), then its world tab
    static void WorldChat()
    {
        Play.Run("call MainCity OnBtnFriend", "wait 1");
        // Single fails unless exactly one friend icon is named Pal, so duplicated icons would show
        // here.
        Click(Play.Get<UI_Friend>("UI_Friend").GetComponentsInChildren<FriendIcon>().Single(f => f.RoleName == "Pal"), "OnBtnClick");
        Play.Run("call UI_Friend OnBtnFriendChat", "wait 1");
        Tab("_toggleWorld");
    }

    // a cell of a grid, as the host's call would run it (the cells share one path)
    static void Click(Component cell, string handler)
    {
        // EngineHost.Call returns whether the handler ran on that object, and the wait gives the
        // result a second of frames.
        Assert.True(EngineHost.Call(cell.gameObject, handler, null));
        Play.Run("wait 1");
    }

    /// <summary>
    /// Null when no screen is shown.
    /// </summary>
    static UIFlag? Shown() => CsharpSingleton<UIManager>.Instance.GetShowUIFrom()?.UIID;

    // a tip the code shows with SceneCommon.ShowTips (its key, as the table holds no text for it)
    static bool Tip(string key, params object[] args) => Play.Until(() => SceneCommon.Instance.GetComponentsInChildren<UILabel>().Any(l => l.text == string.Format(DataLoad.Instance.GetClientTips(key), args)), 1);

    /// <summary>
    /// Runs the guild's main screen from sign-in to dismissal, then founds a new guild.
    /// </summary>
    [Fact]
    public void GuildSignLevelUpDismissAndCreate()
    {
        Play.InCity();
        Guild();
        Assert.NotNull(Play.Find("UI_Guild/m_GuildRoot"));
        Assert.Equal("Knights", Play.Get<UILabel>("UI_Guild/m_GuildRoot/m_LabelName").text);
        Assert.All(new[] { "m_LevelUp", "m_AuctionPanel", "m_Rule" }, panel => Assert.Null(Play.Find("UI_Guild/m_GuildRoot/" + panel))); // until asked for
        Play.Run("call UI_Guild/m_GuildRoot OnBtnSign", "wait 1");
        Assert.NotNull(Play.Find("UI_Guild/m_GuildRoot/m_GuildSign"));
        // The sign-in panel shows the contribution a sign-in gives, 10 here.
        Assert.Equal("10", Play.Get<UILabel>("UI_Guild/m_GuildRoot/m_GuildSign/m_LabelContrible").text);
        Play.Run("call UI_Guild/m_GuildRoot/m_GuildSign OnBtnClose", "call UI_Guild/m_GuildRoot OnBtnLevelup", "wait 1");
        Assert.Equal("2", Play.Get<UILabel>("UI_Guild/m_GuildRoot/m_LevelUp/_LabelLevelNow").text);
        Assert.Equal("2", Play.Get<UILabel>("UI_Guild/m_GuildRoot/m_LabelLevel").text);
        // As the only member, leaving dismisses the guild after the yes-no box, and the guild list
        // takes the main screen's place.
        Play.Run("call UI_Guild/m_GuildRoot/m_LevelUp Close", "call UI_Guild/m_GuildRoot OnBtnExit", "call SceneCommon/m_MessageBoxYesNo OnButtonYes", "wait 1");
        Assert.True(Play.Until(() => Play.Find("UI_Guild/m_GuildList") != null), "dismissing shows the guild list");
        Assert.Null(Play.Find("UI_Guild/m_GuildList/m_GuildCreate"));
        Assert.Equal(0, CsharpSingleton<GuildData>.Instance.GuildID);
        Play.Run("call UI_Guild/m_GuildList OnBtnCreate", "type UI_Guild/m_GuildList/m_GuildCreate/m_Input Heroes",
            "call UI_Guild/m_GuildList/m_GuildCreate OnCommit", "wait 1");
        Assert.True(Play.Until(() => Play.Find("UI_Guild/m_GuildRoot") != null), "the new guild opens");
        Assert.Equal(7, CsharpSingleton<GuildData>.Instance.GuildID);
        Play.Run("call UI_Guild OnBtnClose", "wait 1");
        Assert.Null(Play.Find("UI_Guild"));
    }

    [Fact]
    public void FriendLookUpInviteAndDelete()
    {
        Play.InCity();
        Play.Run("call MainCity OnBtnFriend", "wait 1");
        FriendIcon pal = Play.Get<UI_Friend>("UI_Friend").GetComponentsInChildren<FriendIcon>().Single(f => f.RoleName == "Pal");
        Click(pal, "OnBtnClick");
        Assert.Equal("Pal", Play.Get<UILabel>("UI_Friend/m_Tweer/m_LabelName").text);
        // Compares both labels at once as a tuple, so one failure shows both values.
        Assert.Equal(("5", "210"), (Play.Get<UILabel>("UI_Friend/m_Tweer/m_LabelRank").text, Play.Get<UILabel>("UI_Friend/m_Tweer/m_LabelPower").text)); // arena rank and line-up power
        // Inviting asks for confirmation, and the tip appears only after yes.
        Play.Run("type UI_Friend/m_Input Bob", "call UI_Friend OnBtnFriendInvite", "call SceneCommon/m_MessageBoxYesNo OnButtonYes", "wait 1");
        Assert.True(Tip("UI_Friend7"), "the invitation is sent");
        // Deletes the friend shown in the detail, Pal, after confirmation.
        Play.Run("call UI_Friend OnBtnFriendDelete", "call SceneCommon/m_MessageBoxYesNo OnButtonYes", "wait 1");
        Assert.Null(FriendData.Instance.GetFriend(3003));
        Assert.DoesNotContain(Play.Get<UI_Friend>("UI_Friend").GetComponentsInChildren<FriendIcon>(), f => f.RoleName == "Pal");
        // the server's notice of a friend who accepted
        server::Program.Push("UpdateFriendNotify", "{\"db_type\": \"enumOrderDB_Insert\", \"friendinfo\": {\"charid\": 3003, \"name\": \"Pal\", \"lv\": 15, \"online\": true}}");
        Assert.True(Play.Until(() => FriendData.Instance.GetFriend(3003) != null), "the new friend arrives");
        Play.Run("wait 1", "call UI_Friend OnBtnFriendClose", "wait 1");
        Assert.Null(Play.Find("UI_Friend"));
    }

    [Fact]
    public void MailReadAndWrite()
    {
        Play.InCity();
        Play.Tap("zhucheng_youxiang");
        // Opens the first row of the unread list, which the seed fills with its welcome mail.
        Play.Run("wait 1", "call UI_Mail/_MailUnRead/itemParent/itemPrefab(Clone) OnIconClick", "wait 1");
        Assert.Equal("Welcome", Play.Get<UILabel>("UI_Mail/_MailRead/_MailTitle").text);
        Assert.Equal(System.DateTime.Now.AddHours(-1).ToString("yyyy-MM-dd"), Play.Get<UILabel>("UI_Mail/_MailUnRead/itemParent/itemPrefab(Clone)/_LabelDate").text); // sent an hour ago
        Assert.Null(Play.Find("UI_Mail/_MailRead/_MailWrite"));
        Assert.Equal("Hello hero, take your gift", Play.Get<UILabel>("UI_Mail/_MailRead/_MailContant").text);
        // Opening the seed's only unread mail brings the unread count to 0.
        Assert.Equal(0, CsharpSingleton<Maildata>.Instance.UnreadMailCount);
        Play.Run("call UI_Mail OnBtnWriteMail", "type UI_Mail/_MailWrite/_LabelTitle Hi", "type UI_Mail/_MailWrite/_LabelAddresseer Pal",
            "type UI_Mail/_MailWrite/_LabelContant See you", "call UI_Mail/_MailWrite OnBtnSendMail", "wait 1");
        Assert.Equal(DataLoad.Instance.GetClientTips("UI_Mail2"), Play.Get<UILabel>("SceneCommon/m_MessageBoxYesNo/m_Label").text);
        Play.Run("call SceneCommon/m_MessageBoxYesNo OnButtonYes", "call UI_Mail OnBtnClose", "wait 1");
        Assert.Null(Play.Find("UI_Mail"));
    }

    [Fact]
    public void ChatWorldMessageComesBack()
    {
        Play.InCity();
        WorldChat();
        Assert.All(new[] { "_friendGrid", "_memberGrid", "_memberMenu", "_chatHorn" }, panel => Assert.Null(Play.Find("UIChat/" + panel))); // until asked for
        // one message in five seconds
        Play.Run("wait 5", "type UIChat/_inputWorld Hello world", "call UIChat OnInputWorld", "wait 1");
        // Matches any label containing the text, because the chat line adds the sender around the
        // message.
        Assert.Contains(Play.Get<UIChat>("UIChat").GetComponentsInChildren<UILabel>(), l => l.text != null && l.text.Contains("Hello world"));
        Play.Run("call UIChat OnBtnClose", "wait 1");
        Assert.Null(Play.Find("UIChat"));
    }

    [Fact]
    public void RankWorldBoss()
    {
        Play.InCity();
        Play.Tap("zhucheng_gonggao");
        // A real click on the world boss tab, so the toggle's own handlers fetch the board.
        Play.Run("wait 1", "click UI_Rank/m_GridToogle/m_ToogleWorldBoss", "wait 1");
        UILabel[] alice = Play.Get<UI_Rank>("UI_Rank").GetComponentsInChildren<UI_RankIcon>().Select(r => r.GetComponentsInChildren<UILabel>())
            .Single(labels => labels.Any(l => l.name == "_LabelName" && l.text == "Alice"));
        Assert.Equal("9000", alice.Single(l => l.name == "_LabelValue").text);
        // The player's own rank on the board is 2.
        Assert.Equal("2", Play.Get<UILabel>("UI_Rank/m_ArenaRank/_LableRankSelf").text);
        Play.Run("call UI_Rank CloseButtonDown", "wait 1");
        Assert.Null(Play.Find("UI_Rank"));
    }

    [Fact]
    public void CampWarAndSiegeOpen()
    {
        Play.InCity();
        Play.Tap("zhucheng_sword");
        Play.Run("wait 1");
        Assert.NotNull(Play.Find("UI_SiegeCOC"));
        Play.Run("call UI_SiegeCOC OnBtnCOC", "wait 1");
        // Waits for the camp war state of the seed, which opens the war.
        Assert.True(Play.Until(() => COCData.Instance.ClashState == clientmsg.enumClashResults.enumClashResults_NONE), "the camp war state arrives");
        Assert.All(new[] { "_suituation", "_FightConfirmYesNo", "_MapDots/_DotDetail" }, panel => Assert.Null(Play.Find("UI_COC/" + panel))); // until asked for
        // closed at 21:00, an hour past today's 20:00 start: the clock counts to 20:00 of the next battle day (Monday, Wednesday, Friday)
        System.TimeSpan offset = DateTimeHelper.Now - System.DateTime.Now;
        try
        {
            // The time notice is today's 21:00 in local time, one hour after the 20:00 start.
            server::Program.Push("msgNotifySyncTime", "{\"cursec\":" + new System.DateTimeOffset(System.DateTime.Today.AddHours(21)).ToUnixTimeSeconds() + "}");
            server::Program.Push("msgCampInfoRes", "{\"fight_results\":\"enumClashResults_NOOPEN\"}");
            Assert.True(Play.Until(() => DateTimeHelper.Now.Hour == 21 && !COCData.Instance.IsCOC_Open && Play.Find("UI_COC/_LabelTimeToStart") != null), "the camp war closed at 21:00");
            // Finds the days to the next battle day: the smallest d from 1 to 7 with (today + d)
            // mod 7 being Monday, Wednesday or Friday (1, 3, 5). On a Tuesday (2), d = 1 gives
            // Wednesday.
            int days = Enumerable.Range(1, 7).First(d => new[] { 1, 3, 5 }.Contains(((int)System.DateTime.Now.DayOfWeek + d) % 7));
            // From 21:00 to 20:00 that many days on is days*24 - 1 hours, and the running
            // countdown shows one hour less plus 59 minutes. For days = 1 that is "22:59:", and D2
            // pads a single digit.
            Assert.StartsWith((days * 24 - 2).ToString("D2") + ":59:", Play.Get<UILabel>("UI_COC/_LabelTimeToStart").text);
        }
        finally
        {
            DateTimeHelper.Now = System.DateTime.Now + offset; // the clock the other tests run on
            // The seed's reply puts the camp war back to open for the other tests.
            server::Program.Push("msgCampInfoRes", null); // the seed's open camp war
            Assert.True(Play.Until(() => COCData.Instance.IsCOC_Open));
        }
        Play.Run("call UI_COC OnBtnClose", "wait 1", "call UI_SiegeCOC OnBtnSiege", "wait 1");
        // The boss reply arrives after the siege screen opens, so its open state is awaited.
        Assert.True(Play.Until(() => CsharpSingleton<SiegeData>.Instance.BossOpen), "the world boss is open");
        Assert.All(new[] { "_SiegeRank", "_SiegeSkill", "_SieRuleTip" }, panel => Assert.Null(Play.Find("UI_Siege/" + panel)));
        Play.Run("call UI_Siege OnBtnClose", "wait 1", "call UI_SiegeCOC OnBtnClose", "wait 1");
        Assert.Null(Play.Find("UI_SiegeCOC"));
    }

    /// <summary>
    /// Covers the guild rules: one sign-in a day, no level above the top, a president with members
    /// stays on leaving, and the limits on a new guild's name.
    /// </summary>
    [Fact]
    public void GuildRulesSignOncePresidentStaysAndNames()
    {
        Play.InCity();
        Guild();
        // signed today already: the server's answer carries the time
        server::Program.Push("msgGuildSignRes", "{\"guild_sign_time\": " + DateTimeHelper.ToTimestamp(DateTimeHelper.Now) + "}");
        Assert.True(Play.Until(() => Play.Find("UI_Guild/m_GuildRoot/m_GuildSign") != null));
        Play.Run("call UI_Guild/m_GuildRoot/m_GuildSign OnBtnClose", "call UI_Guild/m_GuildRoot OnBtnSign");
        Assert.True(Tip("UI_GuildMember5"), "one sign-in a day");
        // at the top level, with a second member
        server::Program.Push("msgGuildInfoRes", "{\"guild_id\": 7, \"guild_name\": \"Knights\", \"guild_lv\": 2, \"guild_develop\": 5000, \"members\": [{\"char_name\": \"Hero\", \"position\": \"enumGuildPosition_President\"}, {\"char_name\": \"Bob\", \"position\": \"enumGuildPosition_Member\"}]}");
        Assert.True(Play.Until(() => CsharpSingleton<GuildData>.Instance.MemberList.Count == 2));
        Play.Run("call UI_Guild/m_GuildRoot OnBtnLevelup");
        Assert.True(Tip("UI_GuildMember8"), "no level above the top");
        // With another member present, leaving as president shows the UI_GuildMember10 box, and
        // yes still leaves the guild id at 7.
        Play.Run("call UI_Guild/m_GuildRoot OnBtnExit", "wait 0.2");
        Assert.Equal(DataLoad.Instance.GetClientTips("UI_GuildMember10"), Play.Get<UILabel>("SceneCommon/m_MessageBoxYesNo/m_Label").text);
        Play.Run("call SceneCommon/m_MessageBoxYesNo OnButtonYes", "wait 0.2");
        Assert.Equal(7, CsharpSingleton<GuildData>.Instance.GuildID);
        // the sign-in of another day, as the other tests find it
        server::Program.Push("msgGuildSignRes", "{}");
        Assert.True(Play.Until(() => Play.Find("UI_Guild/m_GuildRoot/m_GuildSign") != null));
        Play.Run("call UI_Guild/m_GuildRoot/m_GuildSign OnBtnClose");
        // out of the guild: a name is needed, of at most nine letters
        server::Program.Push("msgQuitFromGuildRes", "{}");
        Assert.True(Play.Until(() => Play.Find("UI_Guild/m_GuildList") != null));
        // The typed text after the path is empty, so the name is empty.
        Play.Run("call UI_Guild/m_GuildList OnBtnCreate", "type UI_Guild/m_GuildList/m_GuildCreate/m_Input ", "call UI_Guild/m_GuildList/m_GuildCreate OnCommit");
        Assert.True(Tip("UI_GuildCreate3"), "an empty name");
        // TenLetters has ten letters, one past the limit of nine.
        Play.Run("type UI_Guild/m_GuildList/m_GuildCreate/m_Input TenLetters", "call UI_Guild/m_GuildList/m_GuildCreate OnCommit");
        Assert.True(Tip("UI_GuildCreate4"), "a long name");
        Play.Run("call UI_Guild/m_GuildList/m_GuildCreate OnCancel");
        server::Program.Push("msgCreateGuildRes", "{}");
        Assert.True(Play.Until(() => CsharpSingleton<GuildData>.Instance.GuildID == 7 && Play.Find("UI_Guild/m_GuildRoot") != null));
        Play.Run("call UI_Guild OnBtnClose", "wait 1");
        Assert.Null(Play.Find("UI_Guild"));
    }

    /// <summary>
    /// Covers the input rules of friend invites and mail writing, each shown by its tip.
    /// </summary>
    [Fact]
    public void FriendAndMailRules()
    {
        Play.InCity();
        Play.Run("call MainCity OnBtnFriend", "wait 1", "type UI_Friend/m_Input Hero", "call UI_Friend OnBtnFriendInvite");
        Assert.True(Tip("UI_Friend1"), "not oneself");
        // The friend's name is typed with spaces around it, and the expected tip is still the one
        // for a friend already held.
        Play.Run("type UI_Friend/m_Input  Pal ", "call UI_Friend OnBtnFriendInvite");
        Assert.True(Tip("UI_Friend2"), "not a friend twice");
        Play.Run("call UI_Friend OnBtnFriendClose");
        Play.Tap("zhucheng_youxiang");
        Play.Run("wait 1", "call UI_Mail OnBtnWriteMail",
            "type UI_Mail/_MailWrite/_LabelTitle ", "type UI_Mail/_MailWrite/_LabelAddresseer Pal", "type UI_Mail/_MailWrite/_LabelContant Hi", "call UI_Mail/_MailWrite OnBtnSendMail");
        Assert.True(Tip("UI_MailWrite4"), "an empty title");
        Play.Run("type UI_Mail/_MailWrite/_LabelTitle Hi", "type UI_Mail/_MailWrite/_LabelContant ", "call UI_Mail/_MailWrite OnBtnSendMail");
        Assert.True(Tip("UI_MailWrite2"), "an empty letter");
        // Bob is not a friend of the seed.
        Play.Run("type UI_Mail/_MailWrite/_LabelAddresseer Bob", "type UI_Mail/_MailWrite/_LabelContant Hi", "call UI_Mail/_MailWrite OnBtnSendMail");
        Assert.True(Tip("You can only send mail to friends."), "only to friends");
        // The seed's only mail has already been read, so there is nothing to take.
        Play.Run("call UI_Mail OnMailOneKeyObtain");
        Assert.True(Tip("UI_Mail1"), "nothing to take");
        Play.Run("call UI_Mail OnBtnClose", "wait 1");
        Assert.Null(Play.Find("UI_Mail"));
    }

    [Fact]
    public void ChatRulesLengthAndPace()
    {
        Play.InCity();
        WorldChat();
        // 81 letters, one past the limit.
        Play.Run("type UIChat/_inputWorld " + new string('a', 81), "call UIChat OnInputWorld");
        Assert.True(Tip("UIChat2"), "at most 80 letters");
        // Two messages sent back to back, so the second falls inside the five-second pace.
        Play.Run("type UIChat/_inputWorld one", "call UIChat OnInputWorld", "type UIChat/_inputWorld two", "call UIChat OnInputWorld");
        Assert.True(Tip("UIChat4"), "one message in five seconds");
        Play.Run("call UIChat OnBtnClose", "wait 1");
        Assert.Null(Play.Find("UIChat"));
    }

    // the request list's icons (the grid's own template holds no one)
    static FriendIcon[] Asking() => Play.Get<UI_Friend>("UI_Friend").transform.Find("m_ApplyRoot/m_ApplyGrid").GetComponentsInChildren<FriendIcon>().Where(f => f.RoleName != null).ToArray();

    /// <summary>
    /// Covers accepting and refusing friend requests, including a full friend list.
    /// </summary>
    [Fact]
    public void FriendRequestsAcceptRefuseAndAFullList()
    {
        Play.InCity();
        // the seed's request (Asker) and a new one
        server::Program.Push("AddFriendNotify", "{\"friendinfo\": {\"charid\": 3101, \"name\": \"Ann\", \"lv\": 9}}");
        Assert.True(Play.Until(() => FriendData.Instance.GetApply(3101) != null), "the request arrives");
        Play.Run("call MainCity OnBtnFriend", "wait 1", "call UI_Friend OnBtnFriendApply", "wait 1");
        Assert.DoesNotContain(Play.Get<UI_Friend>("UI_Friend").GetComponentsInChildren<FriendIcon>(), f => f.RoleName == "Pal"); // the requests in place of the friends
        // Taken before the list changes. The same icon is reused for both add attempts, so its
        // RoleID names the request accepted below.
        FriendIcon first = Asking()[0];
        // a full list: fifty friends
        server::Program.Push("RequestUserFriendListRes", "{\"friendlist\": [" + string.Join(", ", Enumerable.Range(5000, 50).Select(i => "{\"charid\": " + i + ", \"name\": \"F" + i + "\"}")) + "]}");
        Assert.True(Play.Until(() => FriendData.Instance.m_FriendList.Count == 50));
        Click(first, "OnBtnClickAdd");
        Assert.True(Tip("UI_Friend3"), "no room for a friend");
        // The refused add leaves both requests.
        Assert.Equal(2, FriendData.Instance.m_ApplyList.Count);
        // The seed's friend list (one friend) makes room again.
        server::Program.Push("RequestUserFriendListRes", null);
        Assert.True(Play.Until(() => FriendData.Instance.m_FriendList.Count == 1));
        Click(first, "OnBtnClickAdd");
        Assert.Null(FriendData.Instance.GetApply(first.RoleID));
        Assert.Single(FriendData.Instance.m_ApplyList);
        Play.Run("call UI_Friend OnBtnApplyRefuceAll");
        Assert.Empty(FriendData.Instance.m_ApplyList);
        Assert.Empty(Asking());
        Play.Run("call UI_Friend OnBtnApplyClose", "call UI_Friend OnBtnFriendClose", "wait 1");
        Assert.Null(Play.Find("UI_Friend"));
        // the seed's request again, as the other tests find it
        server::Program.Push("AddFriendNotify", "{\"friendinfo\": {\"charid\": 2002, \"name\": \"Asker\", \"lv\": 9, \"head\": 2}}");
        Assert.True(Play.Until(() => FriendData.Instance.GetApply(2002) != null));
    }

    [Fact]
    public void MailAttachmentsTaken()
    {
        Play.InCity();
        Play.Tap("zhucheng_youxiang");
        Play.Run("wait 1");
        // The mail body is a string holding a JSON array of title and body, so its quotes are
        // escaped twice. It carries 500 gold as a resource and two of item 10001 as a drop.
        server::Program.Push("msgGetMailListRes", "{\"mail_data\": [{\"mail_id\": 2, \"type\": 1, \"str_content\": \"[{\\\"title\\\":\\\"Gift\\\",\\\"body\\\":\\\"Gold and two potions\\\"}]\", \"resources\": [{\"res_type\": \"ResourceType_MONEY\", \"num\": 500}], \"drop\": [{\"id\": 10001, \"num\": 2}]}]}");
        Assert.True(Play.Until(() => Play.Get<UI_MailContainer>("UI_Mail/_MailUnRead").GetItem(2) != null), "the mail with a gift arrives");
        // Click runs the row's handler on its own object, because rows share one path.
        Click(Play.Get<UI_MailContainer>("UI_Mail/_MailUnRead").GetItem(2), "OnIconClick");
        Assert.Equal("Gift", Play.Get<UILabel>("UI_Mail/_MailRead/_MailTitle").text);
        // the reader lists the gold (item 1), then the potions
        Assert.Equal(new[] { "1 x500", "10001 x2" }, Play.Get<UIScrollView>("UI_Mail/_MailRead/_ScrowView").GetComponentsInChildren<ItemIcon>()
            .Select(i => i.ItemId + " x" + i.transform.Find("m_LabelNum").GetComponent<UILabel>().text));
        Assert.Equal(0u, CsharpSingleton<Maildata>.Instance.GetMailFromId(2).isread); // a mail with a gift stays unread until it is taken
        Play.Run("call UI_Mail/_MailRead OnBtnObtainClick", "wait 1");
        // Taking the gift marks the mail read and empties the attachment list.
        Assert.Equal(1u, CsharpSingleton<Maildata>.Instance.GetMailFromId(2).isread);
        Assert.Empty(CsharpSingleton<Maildata>.Instance._listAccessoryUnRMails);
        Play.Run("call UI_Mail OnBtnClose", "wait 1");
        Assert.Null(Play.Find("UI_Mail"));
    }

    // a chat tab turned on, as a touch does
    static void Tab(string toggle) => Play.Run("click UIChat/" + toggle, "wait 1");

    /// <summary>
    /// Covers guild chat, horn messages and the black list.
    /// </summary>
    [Fact]
    public void ChatGuildHornAndBlackList()
    {
        Play.InCity();
        Guild();
        // Opens the chat from the guild screen's chat button.
        Play.Run("call UI_Guild/m_GuildRoot ButtonChat", "wait 1"); // the guild's chat button
        Tab("_toggleGuild");
        // Waits out the five-second pace left by any earlier message.
        Play.Run("wait 5", "type UIChat/_inputGuild Hello guild", "call UIChat OnInputGuild", "wait 1");
        Assert.Contains(Play.Get<UIChat>("UIChat").GetComponentsInChildren<ChatCell>(), c => c.GetComponentsInChildren<UILabel>().Any(l => l.text == "Hello guild"));
        // a horn message: sent, and the one of another player in the world channel
        Tab("_toggleWorld");
        Play.Run("call UIChat OnBtnChatHorn", "type UIChat/_chatHorn/_inputHorn Buy now", "call UIChat/_chatHorn OnBtnSend");
        Assert.True(Tip("ChatHorn8"), "the horn is sent");
        server::Program.Push("msgSendChatToUser", "{\"chat_type\": \"ENUM_CHATTYPE_HORN\", \"sender_name\": \"Loud\", \"content\": \"Sale\"}");
        ChatCell loud = null;
        // The lambda stores the found cell in loud, so it can be clicked after the wait.
        Assert.True(Play.Until(() => (loud = Play.Get<UIChat>("UIChat").GetComponentsInChildren<ChatCell>().FirstOrDefault(c => c.GetComponentsInChildren<UILabel>().Any(l => l.text == "Loud"))) != null));
        // on the black list, the sender is heard no more until taken off it
        Click(loud, "OnClick");
        Play.Run("call UIChat OnBtnShield");
        Assert.True(CsharpSingleton<ChatData>.Instance.InBlackList("Loud"));
        server::Program.Push("msgSendChatToUser", "{\"chat_type\": \"ENUM_CHATTYPE_WORLD\", \"sender_name\": \"Loud\", \"content\": \"Sale again\"}");
        // Gives the pushed message a second of frames before checking that it was dropped.
        Play.Run("wait 1");
        Assert.DoesNotContain(Play.Get<UIChat>("UIChat").GetComponentsInChildren<UILabel>(), l => l.text == "Sale again");
        Tab("_toggleShield");
        ChatBlackListCell shut = Play.Get<UIChat>("UIChat").GetComponentsInChildren<ChatBlackListCell>().Single(c => c.GetComponentsInChildren<UILabel>().Any(l => l.text == "Loud"));
        // The black list's own remove button takes the sender off.
        Click(shut, "OnBtnRemove");
        Assert.False(CsharpSingleton<ChatData>.Instance.InBlackList("Loud"));
        Tab("_toggleWorld");
        Play.Run("call UIChat OnBtnClose", "wait 1");
        Assert.Null(Play.Find("UIChat"));
    }

    /// <summary>
    /// Null when the rank screen is not shown. Otherwise it is the first board tab with that type
    /// index.
    /// </summary>
    static UI_RankGroup Board(int index) => Play.Find("UI_Rank/m_GridToogle")?.GetComponentsInChildren<UI_RankGroup>().FirstOrDefault(g => g.TypeIndex == index);

    /// <summary>
    /// The first row whose name label has the given text, or null.
    /// </summary>
    static UILabel[] RankRow(string name) => Play.Get<UI_Rank>("UI_Rank").GetComponentsInChildren<UI_RankIcon>().Select(r => r.GetComponentsInChildren<UILabel>())
        .FirstOrDefault(labels => labels.Any(l => l.name == "_LabelName" && l.text == name));

    // The boards open with the level; the power board's tab starts on and fills it, a tap on the guild board's tab shows that board
    [Fact]
    public void RankBoardsByLevelAndAPlayersLookUp()
    {
        Play.InCity();
        Play.Tap("zhucheng_gonggao");
        Play.Run("wait 1");
        // at level 12: no power, star (18) or guild (20) board
        Assert.Null(Board(1));
        Assert.Null(Board(3));
        // the arena board: a player's line-up
        server::Program.Push("msgRequestRankingRes", "{\"data\": [{\"charid\": 3003, \"name\": \"Pal\", \"lv\": 15, \"rank\": 1}]}");
        Assert.True(Play.Until(() => RankRow("Pal") != null), "the arena board");
        Assert.Null(Play.Find("UI_Rank/m_ArenaRank/m_LookFormation")); // until a player's line-up is asked for
        Assert.Null(Play.Find("UI_Rank/ToogleGroup")); // the board tabs' template
        Click(Play.Get<UI_Rank>("UI_Rank").GetComponentsInChildren<UI_RankIcon>().First(r => r.GetComponentsInChildren<UILabel>().Any(l => l.text == "Pal")), "OnBtnFormation");
        Assert.NotNull(Play.Find("UI_Rank/m_ArenaRank/m_LookFormation"));
        Play.Run("call UI_Rank CloseButtonDown", "wait 1");
        // The rank screen is reopened at level 20 so that its board tabs are built anew.
        Play.RoleLevel(20);
        Play.Tap("zhucheng_gonggao");
        Play.Run("wait 1");
        Assert.NotNull(Board(2));
        // the power board (its tab starts on) and the guild board, from the server
        Assert.True(Play.Until(() => RankRow("Alice") != null), "the power board");
        Assert.Equal("5000", RankRow("Alice").Single(l => l.name == "_LabelValue").text);
        Assert.Equal("2", Play.Get<UILabel>("UI_Rank/m_ArenaRank/_LableRankSelf").text);
        // Clicks the guild board's own toggle found through its group, because the tab clones
        // share one path.
        UICamera.Click(Board(3).transform.Find("_Toggle").gameObject); // the clones share one path
        Assert.True(Play.Until(() => RankRow("Knights") != null), "the guild board");
        Assert.Equal("1", RankRow("Knights").Single(l => l.name == "_LabelValue").text);
        // a guild row's tap shows the guild's details alone, not the power board's player menu
        UICamera.Click(Play.Get<UI_Rank>("UI_Rank").GetComponentsInChildren<UI_RankIcon>().First(r => r.GetComponentsInChildren<UILabel>().Any(l => l.text == "Knights")).gameObject);
        Assert.NotNull(Play.Find("UI_Rank/m_ArenaRank/m_DetialGobj"));
        Assert.Null(Play.Find("UI_Rank/m_ArenaRank/m_Operator"));
        Play.Run("call UI_Rank CloseButtonDown", "wait 1");
        // Level 12 is restored after the screen is closed.
        Play.RoleLevel(12);
        Assert.Null(Play.Find("UI_Rank"));
    }

    // back in the city from the world map: the city's screens are built anew
    static void CityAnew()
    {
        // The world map is a scene load, so it gets up to 30 game seconds.
        Play.Tap("zhucheng_fuben");
        Assert.True(Play.Until(() => Play.Find("UI_WorldMapControl") != null, 30), "the world map opens");
        Play.Run("wait 1", "call UI_WorldMapControl OnReturnBtnClick");
        Assert.True(Play.Until(() => Object.FindObjectOfType<MainCity>() != null), "back in the city");
        Play.Run("wait 1");
    }

    // The rank first opened at level 20: the power board fills the form's one rank panel, and a player's look-up from the arena
    // board shows his line-up there alone
    [Fact]
    public void RankBoardsFillTheFormsPanelAndALookUpShowsTheLineUp()
    {
        Play.InCity();
        Play.RoleLevel(20);
        // Done at level 20, so the rank screen is first built with that level's boards.
        CityAnew();
        Play.Tap("zhucheng_gonggao");
        Assert.True(Play.Until(() => Board(1) != null), "the rank opens with its boards");
        Assert.True(Play.Until(() => Play.Find("UI_Rank/m_ArenaRank").GetComponentsInChildren<UILabel>().Any(l => l.name == "_LabelName" && l.text == "Alice")), "the power board");
        // A real click switches to the arena board, which sends its own request.
        Play.Run("click UI_Rank/m_GridToogle/m_ToogleArean");
        Assert.True(Play.Until(() => Play.Find("SceneCommon/m_LoadingPanel") == null), "the arena board's own answer");
        server::Program.Push("msgRequestRankingRes", "{\"data\": [{\"charid\": 3003, \"name\": \"Pal\", \"lv\": 15, \"rank\": 1}]}");
        Assert.True(Play.Until(() => RankRow("Pal") != null), "the arena board");
        Click(Play.Get<UI_Rank>("UI_Rank").GetComponentsInChildren<UI_RankIcon>().First(r => r.GetComponentsInChildren<UILabel>().Any(l => l.text == "Pal")), "OnBtnFormation");
        // Assert.Single fails if more than one line-up is shown, such as one left over from the
        // power board.
        UI_LookFormationEquip lineUp = Assert.Single(Play.Get<UI_Rank>("UI_Rank").GetComponentsInChildren<UI_LookFormationEquip>());
        // The level in its colour markup, followed by the master's 12.
        Assert.Equal("[f7c411]lv[-]12", lineUp.transform.Find("HeadList[0]/m_LabelLv").GetComponent<UILabel>().text); // the seed's line-up: his master
        Play.Run("call UI_Rank CloseButtonDown", "wait 1");
        Play.RoleLevel(12);
        // Returning through the world map drops the level-20 board tabs, so later tests find the
        // level-12 screen.
        CityAnew(); // the boards' tabs of level 20 go with the screen
    }

    // A friend's look-up shows a head for each hero of his line-up (the seed's: his master, level 12) and none for the empty places
    [Fact]
    public void FriendLookUpShowsHisLineUpsHeads()
    {
        Play.InCity();
        Play.Run("call MainCity OnBtnFriend", "wait 1");
        Click(Play.Get<UI_Friend>("UI_Friend").GetComponentsInChildren<FriendIcon>().Single(f => f.RoleName == "Pal"), "OnBtnClick");
        // The seed's line-up holds one hero, so exactly one head is shown.
        HeroHeadIcon head = Assert.Single(Play.Get<UI_Friend>("UI_Friend").GetComponentsInChildren<HeroHeadIcon>());
        Assert.Equal("[f7c411]lv[-]12", head.transform.Find("m_LabelLv").GetComponent<UILabel>().text);
        Play.Run("call UI_Friend OnBtnFriendClose", "wait 1");
    }

    /// <summary>
    /// The first component of T under the guild screen that has a label with the given text.
    /// </summary>
    static T Cell<T>(string label) where T : Component => Play.Get<UI_Guild>("UI_Guild").GetComponentsInChildren<T>().First(c => c.GetComponentsInChildren<UILabel>().Any(l => l.text == label));

    /// <summary>
    /// Covers applications, offices, the auction and the nest from the president's side.
    /// </summary>
    [Fact]
    public void GuildApplicationsOfficesAuctionAndNest()
    {
        Play.InCity();
        Guild();
        GuildData guild = CsharpSingleton<GuildData>.Instance;
        // two applications: one taken in, one turned away
        server::Program.Push("msgNotifyAddNewGuildRes", "{\"data\": {\"char_name\": \"Bob\", \"char_lv\": 14}}");
        server::Program.Push("msgNotifyAddNewGuildRes", "{\"data\": {\"char_name\": \"Cid\", \"char_lv\": 9}}");
        // Both applications must be listed before the screen is opened.
        Assert.True(Play.Until(() => guild.ApplyList.Count == 2), "the applications arrive");
        Play.Run("call UI_Guild/m_GuildRoot OnBtnApply", "wait 1");
        // Rows share this path. The #1 suffix reaches Bob's row, and once Bob is agreed the plain
        // path reaches the remaining row.
        const string Row = "UI_Guild/m_GuildRoot/m_GuildApply/itemParent/itemPrefab(Clone)";
        Assert.Equal("Bob", Play.Get<UILabel>(Row + "#1/m_LabelName").text);
        // Bob's row goes back to the pool, hidden: the row left, Cid's, is the one refused
        Play.Run("call " + Row + "#1 OnBtnAgree", "wait 1", "call " + Row + " OnBtnRefuse", "wait 1");
        Assert.Empty(guild.ApplyList);
        Play.Run("call UI_Guild/m_GuildRoot/m_GuildApply OnBtnReturn");
        server::Program.Push("msgSendGuildMember", "{\"members\": {\"char_name\": \"Bob\", \"char_lv\": 14, \"position\": \"enumGuildPosition_Member\"}}");
        Assert.True(Play.Until(() => guild.GetMember("Bob") != null), "the new member");
        // the president makes him vice, then member again
        Play.Run("wait 1");
        Click(Cell<Cell_GuildMember>("Bob"), "OnBtnOperator");
        Play.Run("call UI_Guild/m_GuildRoot/m_MemberOperator OnBtnVice");
        Assert.True(Play.Until(() => guild.GetMember("Bob").OfficeID == clientmsg.enumGuildPosition.enumGuildPosition_Vice), "a vice");
        // The office change shows a yes-no box with the new office, which is closed before the
        // next step.
        Assert.Equal("Bob is now Vice President.", Play.Get<UILabel>("SceneCommon/m_MessageBoxYesNo/m_Label").text);
        Play.Run("call SceneCommon/m_MessageBoxYesNo OnButtonYes");
        Click(Cell<Cell_GuildMember>("Bob"), "OnBtnOperator");
        Play.Run("call UI_Guild/m_GuildRoot/m_MemberOperator OnBtnVice");
        // Bob is already vice, so asking again gives UI_GuildMember18.
        Assert.True(Tip("UI_GuildMember18"), "a vice already");
        Play.Run("call UI_Guild/m_GuildRoot/m_MemberOperator OnBtnMember");
        Assert.True(Play.Until(() => guild.GetMember("Bob").OfficeID == clientmsg.enumGuildPosition.enumGuildPosition_Member), "a member again");
        Play.Run("call SceneCommon/m_MessageBoxYesNo OnButtonYes");
        // the auction: two relics at 100 points; no points, then 500
        Play.Run("call UI_Guild/m_GuildRoot OnBtnAuction", "wait 1");
        Assert.Equal(2, CsharpSingleton<GuildAuctionData>.Instance.dicAuctionItemInfo.Count);
        Cell_GuildAuctionItem relic = Play.Get<UI_Guild>("UI_Guild").GetComponentsInChildren<Cell_GuildAuctionItem>().First(c => c.GetComponentsInChildren<UILabel>().Any(l => l.text == "Guild Relic"));
        // Builds the expected "time left" text from two table tips. Dropped an hour ago and gone
        // after three days, the relic shows 2 whole days.
        string left = string.Format(DataLoad.Instance.GetClientTips("Cell_GuildAuctionItem6"), "2" + DataLoad.Instance.GetClientTips("Cell_GuildAuctionItem5"));
        Assert.Contains(relic.GetComponentsInChildren<UILabel>(), l => l.text == left); // dropped an hour ago, gone in three days
        Click(relic, "OnBtnBidding");
        Assert.True(Tip("GuildAuctionData1"), "not enough points");
        // Gives the player 500 points, enough for the 100-point bid.
        server::Program.Push("msgNotifyCurDkp", "{\"dkp\": 500}");
        Assert.True(Play.Until(() => CsharpSingleton<GuildAuctionData>.Instance.owningDkp == 500));
        Play.Run("wait 1");
        Click(relic, "OnBtnBidding");
        Assert.NotNull(Play.Find("UI_Guild/m_GuildRoot/m_AuctionPanel/_objConfirmPanel"));
        Play.Run("call UI_Guild/m_GuildRoot/m_AuctionPanel/_objConfirmPanel BtnYes", "wait 1");
        Assert.True(Tip("GuildAuctionData2"), "the bid is made");
        // The bid takes its 100 points from the 500.
        Assert.Equal(400, guild.SelfMember.Dkp);
        Play.Run("call UI_Guild/m_GuildRoot/m_AuctionPanel OnBtnClose");
        // the nest: the day's attempts left, once the server answers
        Play.Run("call UI_Guild/m_GuildRoot OnBtnBoss", "wait 1");
        // GuildNestle allows 3 fights a day, and the label adds the number left to its table text.
        Assert.Equal(DataLoad.Instance.GetClientTips("UI_GuildNest1") + (3 - CsharpSingleton<GuildData>.Instance.NestleTimes), Play.Get<UILabel>("UI_Guild/m_GuildRoot/m_GuildNest/_LeftTimes").text); // GuildNestle 3 less the day's fights
        Play.Run("call UI_Guild/m_GuildRoot/m_GuildNest OnBtnReturn", "call UI_Guild OnBtnClose", "wait 1");
        Assert.Null(Play.Find("UI_Guild"));
        // the seed's guild again, as the other tests find it
        server::Program.Push("msgGuildInfoRes", null);
        Assert.True(Play.Until(() => guild.GetMember("Bob") == null));
    }

    /// <summary>
    /// The first guild list row with a label of that name, or null.
    /// </summary>
    static Cell_GuildBase Listed(string name) => Play.Get<UI_Guild>("UI_Guild").GetComponentsInChildren<Cell_GuildBase>().FirstOrDefault(c => c.GetComponentsInChildren<UILabel>().Any(l => l.text == name));

    /// <summary>
    /// Covers leaving, applying to guilds from the list, and being taken in.
    /// </summary>
    [Fact]
    public void GuildJoinByApplyingFromTheList()
    {
        Play.InCity();
        Guild();
        GuildData guild = CsharpSingleton<GuildData>.Instance;
        // out of the guild: the list of the others
        server::Program.Push("msgQuitFromGuildRes", "{}");
        // Quitting shows the list of other guilds.
        Assert.True(Play.Until(() => Listed("Mages") != null), "the guild list");
        Assert.All(Play.Get<UI_Guild>("UI_Guild").GetComponentsInChildren<Cell_GuildBase>(), c => Assert.NotNull(c.GuildName)); // each row a guild
        // dragged down to the last two of the four
        Play.Run("drag UI_Guild/m_GuildList/panel 0 600");
        Click(Listed("Giants"), "OnBtnApply");
        Assert.True(Tip("Cell_GuildBase4"), "a full guild (20 of 20)");
        Click(Listed("Elders"), "OnBtnApply");
        // The tip is formatted with the guild's level requirement, 30.
        Assert.True(Tip("Cell_GuildBase5", 30), "from level 30 only");
        Assert.Empty(guild.SelfApply);
        Play.Run("drag UI_Guild/m_GuildList/panel 0 -600");
        Click(Listed("Knights"), "OnBtnApply");
        Assert.True(guild.SelfApply.ContainsKey("Knights"), "the application is made");
        // The row's apply label changes to the Cell_GuildBase1 text.
        Assert.Equal(DataLoad.Instance.GetClientTips("Cell_GuildBase1"), Listed("Knights").transform.Find("m_LabelApply").GetComponent<UILabel>().text);
        // taken in: the guild opens next time
        server::Program.Push("msgDealApplyNotify", "{\"guild_name\": \"Knights\"}");
        // Being taken in needs both notices: the first ends the pending application and the second
        // sets the guild id.
        server::Program.Push("msgUserGuildInfoRes", "{\"guild_id\": 7, \"position\": \"enumGuildPosition_Member\"}");
        Assert.True(Play.Until(() => guild.GuildID == 7 && guild.SelfApply.Count == 0), "taken in");
        Play.Run("call UI_Guild OnBtnClose", "wait 1");
        // The guild screen opens again through the city building, now on its main page.
        Guild();
        Assert.True(Play.Until(() => Play.Find("UI_Guild/m_GuildRoot") != null), "the guild opens");
        Assert.Equal("Knights", Play.Get<UILabel>("UI_Guild/m_GuildRoot/m_LabelName").text);
        Play.Run("call UI_Guild OnBtnClose", "wait 1");
        Assert.Null(Play.Find("UI_Guild"));
    }

    // A vice whose president has been away past the office's time calls a vote to replace him; the running vote counts down.
    [Fact]
    public void ViceImpeachesAPresidentAwayTooLongAndTheVoteCountsDown()
    {
        const string Root = "UI_Guild/m_GuildRoot/";
        Play.InCity();
        Guild();
        GuildData guild = CsharpSingleton<GuildData>.Instance;
        // away is eight days back in seconds (8 * 86400).
        long now = System.DateTimeOffset.Now.ToUnixTimeSeconds(), away = now - 8 * 86400;
        server::Program.Push("msgNotifyGuildImpeach", "{\"impeach_for_vice\": {\"presidentOfflienTime\": " + away + "}}");
        // The player is made vice with an absent president, which shows the impeach button.
        server::Program.Push("msgUserGuildInfoRes", "{\"guild_id\": 7, \"position\": \"enumGuildPosition_Vice\"}");
        server::Program.Push("msgSendGuildMember", "{\"members\": {\"char_name\": \"Alice\", \"char_lv\": 20, \"position\": \"enumGuildPosition_President\"}}");
        Assert.True(Play.Until(() => Play.Find(Root + "m_ObjBtnImpeach") != null), "the vice may impeach");
        Play.Run("call " + Root.TrimEnd('/') + " BtnImpeach", "wait 1");
        Assert.Null(Play.Find(Root + "m_ObjBtnImpeach")); // the vote is asked for
        // The vote starts now, so the label counts down from a full day and reads 23:59 at first.
        server::Program.Push("msgNotifyGuildImpeach", "{\"impeach_for_vice\": {\"presidentOfflienTime\": " + away + ", \"impeachName\": \"Hero\", \"impeach_info\": {\"ImpeachID\": 1001, \"ImpeachBeginTime\": " + now + "}}}");
        Assert.True(Play.Until(() => Play.Get<UILabel>(Root + "m_LabelImpeach").text.StartsWith("Hero has started a vote to replace the president. Time left: 23:59:")), "a day's vote");
        // the seed's guild again
        server::Program.Push("msgNotifyGuildImpeach", "{}");
        server::Program.Push("msgGuildInfoRes", null);
        Assert.True(Play.Until(() => guild._GuildImpeach == null && guild.GetMember("Alice") == null && guild.SelfMember.OfficeID == clientmsg.enumGuildPosition.enumGuildPosition_President));
        Play.Run("call UI_Guild OnBtnClose", "wait 1");
        Assert.Null(Play.Find("UI_Guild"));
    }

    // the client's clock at that hour of today, as the server's time notice sets it
    static void Clock(int hour)
    {
        // Sets the client's clock to that hour of today through the server's time notice, then
        // waits until the clock shows the hour with minute 0.
        server::Program.Push("msgNotifySyncTime", "{\"cursec\":" + new System.DateTimeOffset(System.DateTime.Today.AddHours(hour)).ToUnixTimeSeconds() + "}");
        Assert.True(Play.Until(() => DateTimeHelper.Now.Hour == hour && DateTimeHelper.Now.Minute == 0), "the server's clock");
    }

    /// <summary>
    /// Covers kicking: not during raid hours, and only by a higher office.
    /// </summary>
    [Fact]
    public void GuildKickOutsideRaidTimeAndOnlyByAHigherOffice()
    {
        Play.InCity();
        Guild();
        GuildData guild = CsharpSingleton<GuildData>.Instance;
        server::Program.Push("msgSendGuildMember", "{\"members\": {\"char_name\": \"Bob\", \"char_lv\": 14, \"position\": \"enumGuildPosition_Member\"}}");
        Assert.True(Play.Until(() => guild.GetMember("Bob") != null), "a member");
        Play.Run("wait 1");
        // Saved so that finally can put the client's clock back, relative to the real one.
        System.TimeSpan offset = DateTimeHelper.Now - System.DateTime.Now;
        try
        {
            // in the first raid's hours (12 to 14) no one is kicked
            Clock(13);
            Click(Cell<Cell_GuildMember>("Bob"), "OnBtnOperator");
            Play.Run("call UI_Guild/m_GuildRoot/m_MemberOperator OnBtnKick");
            // At 13:00 the kick is refused with the raid-time tip.
            Assert.True(Tip("UI_GuildMember19"), "raid time");
            Clock(16);
            // a vice on a plain member: the vice's buttons alone
            server::Program.Push("msgUserGuildInfoRes", "{\"guild_id\": 7, \"position\": \"enumGuildPosition_Vice\"}");
            Assert.True(Play.Until(() => guild.SelfMember.OfficeID == clientmsg.enumGuildPosition.enumGuildPosition_Vice));
            // The operator panel shows the vice's buttons and hides the plain member's.
            Click(Cell<Cell_GuildMember>("Bob"), "OnBtnOperator");
            Assert.NotNull(Play.Find("UI_Guild/m_GuildRoot/m_MemberOperator/m_Vice"));
            Assert.Null(Play.Find("UI_Guild/m_GuildRoot/m_MemberOperator/m_Normal"));
            // a plain member kicks no one of his own office
            server::Program.Push("msgUserGuildInfoRes", "{\"guild_id\": 7, \"position\": \"enumGuildPosition_Member\"}");
            Assert.True(Play.Until(() => guild.SelfMember.OfficeID == clientmsg.enumGuildPosition.enumGuildPosition_Member));
            Play.Run("call UI_Guild/m_GuildRoot/m_MemberOperator OnBtnKick");
            // A member cannot kick another member, which gives UI_GuildMember18.
            Assert.True(Tip("UI_GuildMember18"), "an office above his");
            // the president does: the panel closes on the request, the member leaves on the server's notice
            server::Program.Push("msgUserGuildInfoRes", "{\"guild_id\": 7, \"position\": \"enumGuildPosition_President\"}");
            Assert.True(Play.Until(() => guild.SelfMember.OfficeID == clientmsg.enumGuildPosition.enumGuildPosition_President));
            // The president's kick closes the panel, but the member stays until the kick notice
            // below.
            Play.Run("call UI_Guild/m_GuildRoot/m_MemberOperator OnBtnKick", "wait 1");
            Assert.Null(Play.Find("UI_Guild/m_GuildRoot/m_MemberOperator"));
        }
        finally
        {
            DateTimeHelper.Now = System.DateTime.Now + offset; // the clock the other tests run on
        }
        server::Program.Push("msgCenterGuildKitchRes", "{\"mem_name\": \"Bob\"}");
        Assert.True(Play.Until(() => guild.GetMember("Bob") == null), "kicked");
        Play.Run("wait 1");
        Assert.DoesNotContain(Play.Get<UI_Guild>("UI_Guild").GetComponentsInChildren<Cell_GuildMember>(), c => c.GetComponentsInChildren<UILabel>().Any(l => l.text == "Bob"));
        Play.Run("call UI_Guild OnBtnClose", "wait 1");
        Assert.Null(Play.Find("UI_Guild"));
    }

    // the contribution board's rows as shown: name and value
    static string[] Board() => Play.Get<UI_GuildNestLookup>("UI_GuildNestLookup").GetComponentsInChildren<UI_ContributeIcon>()
        .Select(i => i.GetComponentsInChildren<UILabel>()).Where(l => !string.IsNullOrEmpty(l.Single(x => x.name == "_LabelName").text))
        .Select(l => l.Single(x => x.name == "_LabelName").text + " " + l.Single(x => x.name == "m_LabelValue").text).ToArray();

    /// <summary>
    /// The nest's contribution board: healing first, then damage, best first, and members without a
    /// value left out.
    /// </summary>
    [Fact]
    public void GuildBossContributionBoard()
    {
        Play.InCity();
        Guild(); // the nest's first chapter, its level's look-up
        // Opens the nest and its first chapter; the chapter number is passed as the handler's
        // argument.
        Play.Run("call UI_Guild/m_GuildRoot OnBtnBoss", "wait 1", "call UI_Guild/m_GuildRoot/m_GuildNest OnBtnChapter 1");
        Assert.True(Play.Until(() => Play.Find("UI_GuildNestChapter/m_PrefabIcon(Clone)") != null));
        Play.Run("wait 0.5", "call UI_GuildNestChapter/m_PrefabIcon(Clone) OnBtnLevelMap");
        // The template of the level icons stays hidden; only its clones are shown.
        Assert.Null(Play.Find("UI_GuildNestChapter/m_PrefabIcon")); // the template of its level icons
        Assert.True(Play.Until(() => Play.Find("UI_GuildNestLookup") != null));
        Play.Run("wait 1");
        Assert.Null(Play.Find("UI_GuildNestLookup/m_Contribute"));
        // the seed's board: one's own healing opens its tab, the best first, those without any left out
        Play.Run("call UI_GuildNestLookup BtnContribute", "wait 1");
        Assert.Equal(new[] { "Bob 80", "Hero 50" }, Board());
        // The toggles are set by hand, and the handler is then called with true, as a tap on the
        // damage tab would do.
        Play.Get<UIToggle>("UI_GuildNestLookup/m_Contribute/m_ToggleCure").value = false;
        Play.Get<UIToggle>("UI_GuildNestLookup/m_Contribute/m_ToggleDps").value = true;
        Play.Run("call UI_GuildNestLookup/m_Contribute OnContributeToggleClick true", "wait 1");
        // Only the two rows in view are compared.
        Assert.Equal(new[] { "Alice 900", "Bob 600" }, Board()); // the two rows in view
        Play.Run("call UI_GuildNestLookup/m_Contribute Close", "call UI_GuildNestLookup OnBtnReturn", "wait 1");
        Assert.Null(Play.Find("UI_GuildNestLookup"));
    }

    [Fact]
    public void GuildPetHuntsAndRestsOnlyOnceItsGiftsAreTaken()
    {
        Play.InCity();
        PetData pets = CsharpSingleton<PetData>.Instance;
        // A pet is pushed first, because the guild's pet scene lists the pets held.
        server::Program.Push("msgNotifyUpdatePet", "{\"pet_data\":{\"pet_index\":1,\"table_id\":901,\"love\":50,\"hungry\":40,\"level\":2,\"exp\":10}}");
        Assert.True(Play.Until(() => pets.GetPetFromIndex(1) != null), "a sheep");
        Guild();
        Play.Run("call UI_Guild/m_GuildRoot OnBtnPet");
        // The guild pets' scene is a scene load, so it gets up to 30 game seconds.
        Assert.True(Play.Until(() => Play.Find("UI_GuildPet") != null, 30), "the guild pets' scene");
        Play.Run("wait 1");
        Assert.Null(Play.Find("UI_GuildPet/_petInspector")); // until a place is tapped
        // to an empty place, confirmed: the seed's answer has it hunting since long ago
        Play.Run("call UI_GuildPet Button0", "call UI_GuildPet/_petInspector OnBtnHuntRest", "call SceneCommon/m_MessageBoxYesNo OnButtonYes");
        Assert.True(Play.Until(() => pets.IsPetOnHunt(1)), "hunting");
        Assert.True(Tip("UI_GuildPet8"));
        Play.Run("wait 1");
        // The seed's answer has the pet hunting since long ago, so its gift tip shows at once.
        Assert.NotNull(Play.Find("UI_GuildPet/m_GobjAwardTip[0]"));
        Assert.Equal("Max", Play.Get<UILabel>("UI_GuildPet/m_lstLabel[0]").text);
        // it rests only once its gifts are taken
        Click(Play.Get<UI_PetHeadIcon>("UI_GuildPet/m_lstSheepHeadIcon[0]"), "OnIconClick");
        // While gifts wait, resting asks with UI_GuildPet4 and the pet keeps hunting.
        Play.Run("call UI_GuildPet/_petInspector OnBtnHuntRest");
        Assert.Equal(DataLoad.Instance.GetClientTips("UI_GuildPet4"), Play.Get<UILabel>("SceneCommon/m_MessageBoxYesNo/m_Label").text);
        Assert.True(pets.IsPetOnHunt(1));
        // Yes closes the box, and the award button takes the gifts, which hides their tip.
        Play.Run("call SceneCommon/m_MessageBoxYesNo OnButtonYes", "call UI_GuildPet ButtonAward1", "wait 1");
        Assert.Null(Play.Find("UI_GuildPet/m_GobjAwardTip[0]"));
        // With the gifts taken the same request puts the pet to rest.
        Play.Run("call UI_GuildPet/_petInspector OnBtnHuntRest");
        Assert.True(Play.Until(() => !pets.IsPetOnHunt(1)), "at rest");
        Play.Run("call UI_GuildPet OnBtnReturn");
        Assert.True(Play.Until(() => Play.Find("UI_Guild") != null, 30), "back to the guild");
        Play.Run("call UI_Guild OnBtnClose", "wait 1");
    }

    // the camp war map's point of that number (list slot i is point i+1)
    static UI_COCDot Dot(int index) => Play.Get<UI_COC>("UI_COC").GetComponentsInChildren<UI_COCDot>().Single(d => d.Index == index);

    /// <summary>
    /// The camp war reply used by the map test. STATE3 marks point 3's state, and each use replaces
    /// it. Point 1 is the player's camp base, point 2 the enemy's, and the player stands on point 1
    /// with full health.
    /// </summary>
    const string CampWar = "{\"fight_results\": \"enumClashResults_NONE\", \"base_data\": [{\"pos\": 1, \"state\": \"enumClashState_LM_HAVE\", \"play_num\": 1, \"camp\": \"ENUM_CAMPTYPE_LM\"}, "
        + "{\"pos\": 2, \"state\": \"enumClashState_BL_HAVE\", \"camp\": \"ENUM_CAMPTYPE_BL\"}, {\"pos\": 3, \"state\": \"STATE3\"}], "
        + "\"self_data\": {\"pos\": 1, \"fight_attribute\": {\"cur_hp\": 100, \"max_hp\": 100, \"power\": 500}}, \"buff\": {\"camp\": \"ENUM_CAMPTYPE_LM\"}}";

    [Fact]
    public void CampWarMapMarchAndOccupy()
    {
        Play.InCity();
        Play.Tap("zhucheng_sword");
        Play.Run("wait 1", "call UI_SiegeCOC OnBtnCOC", "wait 1");
        // on the map at the camp's base (Frost Keep)
        server::Program.Push("msgCampInfoRes", CampWar.Replace("STATE3", "enumClashState_NONE"));
        Assert.True(Play.Until(() => COCData.Instance.CurDotIndex == 1 && COCData.Instance.State == enumClashPlayerState.Marching), "on the map");
        Play.Run("wait 1");
        Assert.Equal("Crossroads", Dot(3).GetComponentsInChildren<UILabel>().Single(l => l.name == "_LabelName").text);
        Assert.True(Dot(1).transform.Find("_PlayerFlagGO").gameObject.activeSelf);
        int action = COCData.Instance.Action; // ten, and the day's supply times already passed
        // not to a point without a road, nor to the enemy's base
        Click(Dot(2), "OnClick");
        // Point 2, the enemy's base, has no road from the player's base.
        Assert.True(Tip("UI_COCDot1"), "no road from the base to the enemy's");
        Click(Dot(3), "OnClick");
        Assert.True(Tip("UI_COCMarch1"), "the march is made");
        Assert.Equal(3, COCData.Instance.CurDotIndex);
        // The march costs one point of action.
        Assert.Equal(action - 1, COCData.Instance.Action);
        Assert.True(Dot(3).transform.Find("_PlayerFlagGO").gameObject.activeSelf);
        Click(Dot(2), "OnClick");
        Assert.True(Tip("UI_COCDot2"), "not into the enemy's base");
        Click(Dot(1), "OnClick");
        // After a march this turn, no second march is allowed, even back to the base.
        Assert.True(Tip("UI_COCDot4"), "one march a turn");
        // the turn's end: the crossroads is the camp's
        server::Program.Push("msgCampInfoRes", CampWar.Replace("STATE3", "enumClashState_LM_HAVE\", \"camp\": \"ENUM_CAMPTYPE_LM").Replace("\"pos\": 1, \"fight", "\"pos\": 3, \"fight"));
        Assert.True(Play.Until(() => COCData.Instance.GetDot(3).Type == clientmsg.enumCampType.ENUM_CAMPTYPE_LM), "occupied");
        Play.Run("wait 1");
        Assert.Equal("lianmeng", Dot(3).transform.Find("_SpriteCamp").GetComponent<UISprite>().spriteName);
        // the situation: the fighters, the strongest first, and one's own fights
        Play.Run("call UI_COC OnBtnSituation", "wait 1");
        // Empty cells of the grid are left out, and the fighters are listed strongest first.
        Assert.Equal(new[] { "Hero", "Orc" }, Play.Get<UI_COC>("UI_COC").transform.Find("_suituation/_GridsutiationAll").GetComponentsInChildren<COCsuituationIcon>()
            .Select(i => i.GetComponentsInChildren<UILabel>().First(l => l.name == "_LabelName").text).Where(n => !string.IsNullOrEmpty(n)));
        Play.Run("call UI_COC/_suituation OnBtnClose", "call UI_COC OnBtnSelfSituation", "wait 1");
        Assert.Contains(Play.Get<UI_COC>("UI_COC").GetComponentsInChildren<COCdotWarRecordIcon>(), r => r.GetComponentsInChildren<UILabel>().Any(l => l.text == "Orc"));
        Play.Run("call UI_COC/_suituation OnBtnClose");
        // out of the war again, as the other tests find it
        server::Program.Push("msgCampInfoRes", null);
        Assert.True(Play.Until(() => COCData.Instance.State == enumClashPlayerState.UnMarching));
        Play.Run("call UI_COC OnBtnClose", "wait 1", "call UI_SiegeCOC OnBtnClose", "wait 1");
        Assert.Null(Play.Find("UI_SiegeCOC"));
    }

    [Fact]
    public void SiegeRank()
    {
        Play.InCity();
        Play.Tap("zhucheng_sword");
        Play.Run("wait 1", "call UI_SiegeCOC OnBtnSiege", "wait 1", "call UI_Siege OnBtnRank", "wait 1");
        UILabel[] alice = Play.Get<UI_Siege>("UI_Siege").GetComponentsInChildren<SiegeRankIcon>().Select(r => r.GetComponentsInChildren<UILabel>())
            .Single(labels => labels.Any(l => l.name == "_LabelName" && l.text == "Alice"));
        // Alice's row shows 9000 damage, and the player's own rank is 2.
        Assert.Equal("9000", alice.Single(l => l.name == "_LabelHurtvalue").text);
        Assert.Equal("2", Play.Get<UILabel>("UI_Siege/_SiegeRank/_LabelSelfRank").text);
        Play.Run("call UI_Siege/_SiegeRank OnHideTouch", "call UI_Siege OnBtnClose", "wait 1", "call UI_SiegeCOC OnBtnClose", "wait 1");
        Assert.Null(Play.Find("UI_SiegeCOC"));
    }

    // The siege's skills: the boss's skill list holds only its attack skills (not Fire Bolt, a plain hit); a prayer buys the
    // next level of a prayer skill for its diamonds and shows the next price; a prayer the diamonds do not cover offers the purchase.
    [Fact]
    public void SiegeSkillsListTheBossesAttacksAndPrayersCostDiamonds()
    {
        Play.InCity();
        Play.Tap("zhucheng_sword");
        Play.Run("wait 1", "call UI_SiegeCOC OnBtnSiege");
        // The siege screen fills in once the boss reply arrives, which shows in the boss's name.
        Assert.True(Play.Until(() => Play.Find("UI_Siege/_LabelSiegeName") != null && Play.Get<UILabel>("UI_Siege/_LabelSiegeName").text == "Dragon Siege"), "the boss arrives");
        Play.Run("call UI_Siege OnBtnSkill");
        Assert.Equal(new[] { "Meteor", "Focus" }, Play.Find("UI_Siege/_SiegeSkill/_grad").GetComponentsInChildren<UI_SiegeSkillIcon>()
            .Select(i => i.transform.Find("_LabelSkillName").GetComponent<UILabel>().text));
        Play.Run("call UI_Siege/_SiegeSkill OnHideTouch", "call UI_Siege OnBtnPraySkill");
        // The second prayer skill icon, Focus.
        const string Focus = "UI_Siege/_PraySkill/_PraySkillIcons[1]/";
        SiegeData siege = CsharpSingleton<SiegeData>.Instance;
        Assert.Null(siege.GetPrayData(100203));
        // Before any prayer Focus is at level 0, costs 10 diamonds and has 3 prayers left, each
        // value in its colour markup.
        Assert.Equal(("0", "[00F8F8]10[-]", "[00ff00]3[-]"), (Play.Get<UILabel>(Focus + "_LabelLv").text, Play.Get<UILabel>(Focus + "_LabelDiamond").text, Play.Get<UILabel>(Focus + "_LabelLeftParyNum").text));
        Play.Run("call " + Focus.TrimEnd('/') + " OnBtnPray");
        Assert.True(Play.Until(() => siege.GetPrayData(100203)?.PrayNum == 1), "the prayer is answered");
        // After one prayer the level is 1, the next price of 99999 is shown in the colour for
        // unaffordable, and 2 prayers are left.
        Assert.Equal(("1", "[ff0000]99999[-]", "[00ff00]2[-]"), (Play.Get<UILabel>(Focus + "_LabelLv").text, Play.Get<UILabel>(Focus + "_LabelDiamond").text, Play.Get<UILabel>(Focus + "_LabelLeftParyNum").text));
        Play.Run("call " + Focus.TrimEnd('/') + " OnBtnPray");
        Assert.NotNull(Play.Find("SceneCommon/m_MessageBoxPurchase"));
        // Declining the purchase leaves the prayer count at 1.
        Play.Run("call SceneCommon/m_MessageBoxPurchase OnBtnNo", "wait 1");
        Assert.Equal(1, siege.GetPrayData(100203).PrayNum);
        Play.Run("call UI_Siege/_PraySkill Close", "call UI_Siege OnBtnClose", "wait 1", "call UI_SiegeCOC OnBtnClose", "wait 1");
        Assert.Null(Play.Find("UI_SiegeCOC"));
    }
}
