extern alias server;
using System.Linq;
using UnityEngine;
using Xunit;

// Part 8: the screens of guild, friends, mail, chat, rank and camp war (jobs 22 to 27).
public class SocialTests
{
    static void Open(UIFlag flag, object exData = null)
    {
        SceneCommon.Instance.OpenUI(flag, exData);
        Assert.True(Play.Until(() => Shown() == flag), flag + " opens");
        Play.Run("wait 1");
    }

    // a cell of a grid, as the host's call would run it (the cells share one path)
    static void Click(Component cell, string handler)
    {
        Assert.True(EngineHost.Call(cell.gameObject, handler, null));
        Play.Run("wait 1");
    }

    static UIFlag? Shown() => CsharpSingleton<UIManager>.Instance.GetShowUIFrom()?.UIID;

    // a tip the code shows with SceneCommon.ShowTips (its key, as the table holds no text for it)
    static bool Tip(string key) => Play.Until(() => SceneCommon.Instance.GetComponentsInChildren<UILabel>().Any(l => l.text == key), 1);

    [Fact]
    public void GuildSignLevelUpDismissAndCreate()
    {
        Play.InCity();
        Open(UIFlag.UI_Guild);
        Assert.NotNull(Play.Find("UI_Guild/m_GuildRoot"));
        Assert.Equal("Knights", Play.Get<UILabel>("UI_Guild/m_GuildRoot/m_LabelName").text);
        Play.Run("call UI_Guild/m_GuildRoot OnBtnSign", "wait 1");
        Assert.NotNull(Play.Find("UI_Guild/m_GuildRoot/m_GuildSign"));
        Assert.Equal("10", Play.Get<UILabel>("UI_Guild/m_GuildRoot/m_GuildSign/m_LabelContrible").text);
        Play.Run("call UI_Guild/m_GuildRoot/m_GuildSign OnBtnClose", "call UI_Guild/m_GuildRoot OnBtnLevelup", "wait 1");
        Assert.Equal("2", Play.Get<UILabel>("UI_Guild/m_GuildRoot/m_LevelUp/_LabelLevelNow").text);
        Assert.Equal("2", Play.Get<UILabel>("UI_Guild/m_GuildRoot/m_LabelLevel").text);
        Play.Run("call UI_Guild/m_GuildRoot/m_LevelUp Close", "call UI_Guild/m_GuildRoot OnBtnExit", "call SceneCommon/m_MessageBoxYesNo OnButtonYes", "wait 1");
        Assert.True(Play.Until(() => Play.Find("UI_Guild/m_GuildList") != null), "dismissing shows the guild list");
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
        Assert.Equal("Pal", Play.Get<UILabel>("UI_Friend/m_LabelName").text);
        Play.Run("type UI_Friend/m_Input Bob", "call UI_Friend OnBtnFriendInvite", "call SceneCommon/m_MessageBoxYesNo OnButtonYes", "wait 1");
        Assert.True(Tip("UI_Friend7"), "the invitation is sent");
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
        Play.Run("call MainCity OnMailClick", "wait 1");
        Click(Play.Get<UI_MailContainer>("UI_Mail/_MailUnRead").GetItem(1), "OnIconClick");
        Assert.Equal("Welcome", Play.Get<UILabel>("UI_Mail/_MailRead/_MailTitle").text);
        Assert.Equal("Hello hero, take your gift", Play.Get<UILabel>("UI_Mail/_MailRead/_MailContant").text);
        Assert.Equal(0, CsharpSingleton<Maildata>.Instance.UnreadMailCount);
        Play.Run("call UI_Mail OnBtnWriteMail", "type UI_Mail/_MailWrite/_LabelTitle Hi", "type UI_Mail/_MailWrite/_LabelAddresseer Pal",
            "type UI_Mail/_MailWrite/_LabelContant See you", "call UI_Mail/_MailWrite OnBtnSendMail", "wait 1");
        Assert.Equal("UI_Mail2", Play.Get<UILabel>("SceneCommon/m_MessageBoxYesNo/m_Label").text);
        Play.Run("call SceneCommon/m_MessageBoxYesNo OnButtonYes", "call UI_Mail OnBtnClose", "wait 1");
        Assert.Null(Play.Find("UI_Mail"));
    }

    [Fact]
    public void ChatWorldMessageComesBack()
    {
        Play.InCity();
        Open(UIFlag.UI_Chat, "World");
        // one message in five seconds
        Play.Run("wait 5", "type UIChat/_inputWorld Hello world", "call UIChat OnInputWorld", "wait 1");
        Assert.Contains(Play.Get<UIChat>("UIChat").GetComponentsInChildren<UILabel>(), l => l.text != null && l.text.Contains("Hello world"));
        Play.Run("call UIChat OnBtnClose", "wait 1");
        Assert.Null(Play.Find("UIChat"));
    }

    [Fact]
    public void RankWorldBoss()
    {
        Play.InCity();
        Play.Run("call MainCity GetRankInfo", "wait 1", "click UI_Rank/m_GridToogle/m_ToogleWorldBoss", "wait 1");
        UILabel[] alice = Play.Get<UI_Rank>("UI_Rank").GetComponentsInChildren<UI_RankIcon>().Select(r => r.GetComponentsInChildren<UILabel>())
            .Single(labels => labels.Any(l => l.name == "_LabelName" && l.text == "Alice"));
        Assert.Equal("9000", alice.Single(l => l.name == "_LabelValue").text);
        Assert.Equal("2", Play.Get<UILabel>("UI_Rank/m_ArenaRank/_LableRankSelf").text);
        Play.Run("call UI_Rank CloseButtonDown", "wait 1");
        Assert.Null(Play.Find("UI_Rank"));
    }

    [Fact]
    public void CampWarAndSiegeOpen()
    {
        Play.InCity();
        Play.Run("call MainCity OnWarSwordClick", "wait 1");
        Assert.NotNull(Play.Find("UI_SiegeCOC"));
        Play.Run("call UI_SiegeCOC OnBtnCOC", "wait 1");
        Assert.True(Play.Until(() => COCData.Instance.ClashState == clientmsg.enumClashResults.enumClashResults_NONE), "the camp war state arrives");
        Play.Run("call UI_COC OnBtnClose", "wait 1", "call UI_SiegeCOC OnBtnSiege", "wait 1");
        Assert.True(Play.Until(() => CsharpSingleton<SiegeData>.Instance.BossOpen), "the world boss is open");
        Play.Run("call UI_Siege OnBtnClose", "wait 1", "call UI_SiegeCOC OnBtnClose", "wait 1");
        Assert.Null(Play.Find("UI_SiegeCOC"));
    }

    [Fact]
    public void GuildRulesSignOncePresidentStaysAndNames()
    {
        Play.InCity();
        Open(UIFlag.UI_Guild);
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
        Play.Run("call UI_Guild/m_GuildRoot OnBtnExit", "wait 0.2");
        Assert.Equal("UI_GuildMember10", Play.Get<UILabel>("SceneCommon/m_MessageBoxYesNo/m_Label").text);
        Play.Run("call SceneCommon/m_MessageBoxYesNo OnButtonYes", "wait 0.2");
        Assert.Equal(7, CsharpSingleton<GuildData>.Instance.GuildID);
        // the sign-in of another day, as the other tests find it
        server::Program.Push("msgGuildSignRes", "{}");
        Assert.True(Play.Until(() => Play.Find("UI_Guild/m_GuildRoot/m_GuildSign") != null));
        Play.Run("call UI_Guild/m_GuildRoot/m_GuildSign OnBtnClose");
        // out of the guild: a name is needed, of at most nine letters
        server::Program.Push("msgQuitFromGuildRes", "{}");
        Assert.True(Play.Until(() => Play.Find("UI_Guild/m_GuildList") != null));
        Play.Run("call UI_Guild/m_GuildList OnBtnCreate", "type UI_Guild/m_GuildList/m_GuildCreate/m_Input ", "call UI_Guild/m_GuildList/m_GuildCreate OnCommit");
        Assert.True(Tip("UI_GuildCreate3"), "an empty name");
        Play.Run("type UI_Guild/m_GuildList/m_GuildCreate/m_Input TenLetters", "call UI_Guild/m_GuildList/m_GuildCreate OnCommit");
        Assert.True(Tip("UI_GuildCreate4"), "a long name");
        Play.Run("call UI_Guild/m_GuildList/m_GuildCreate OnCancel");
        server::Program.Push("msgCreateGuildRes", "{}");
        Assert.True(Play.Until(() => CsharpSingleton<GuildData>.Instance.GuildID == 7 && Play.Find("UI_Guild/m_GuildRoot") != null));
        Play.Run("call UI_Guild OnBtnClose", "wait 1");
        Assert.Null(Play.Find("UI_Guild"));
    }

    [Fact]
    public void FriendAndMailRules()
    {
        Play.InCity();
        Play.Run("call MainCity OnBtnFriend", "wait 1", "type UI_Friend/m_Input Hero", "call UI_Friend OnBtnFriendInvite");
        Assert.True(Tip("UI_Friend1"), "not oneself");
        Play.Run("type UI_Friend/m_Input  Pal ", "call UI_Friend OnBtnFriendInvite");
        Assert.True(Tip("UI_Friend2"), "not a friend twice");
        Play.Run("call UI_Friend OnBtnFriendClose", "call MainCity OnMailClick", "wait 1", "call UI_Mail OnBtnWriteMail",
            "type UI_Mail/_MailWrite/_LabelTitle ", "type UI_Mail/_MailWrite/_LabelAddresseer Pal", "type UI_Mail/_MailWrite/_LabelContant Hi", "call UI_Mail/_MailWrite OnBtnSendMail");
        Assert.True(Tip("UI_MailWrite4"), "an empty title");
        Play.Run("type UI_Mail/_MailWrite/_LabelTitle Hi", "type UI_Mail/_MailWrite/_LabelContant ", "call UI_Mail/_MailWrite OnBtnSendMail");
        Assert.True(Tip("UI_MailWrite2"), "an empty letter");
        Play.Run("type UI_Mail/_MailWrite/_LabelAddresseer Bob", "type UI_Mail/_MailWrite/_LabelContant Hi", "call UI_Mail/_MailWrite OnBtnSendMail");
        Assert.True(Tip("Error_Notfriend"), "only to friends");
        Play.Run("call UI_Mail OnMailOneKeyObtain");
        Assert.True(Tip("UI_Mail1"), "nothing to take");
        Play.Run("call UI_Mail OnBtnClose", "wait 1");
        Assert.Null(Play.Find("UI_Mail"));
    }

    [Fact]
    public void ChatRulesLengthAndPace()
    {
        Play.InCity();
        Open(UIFlag.UI_Chat, "World");
        Play.Run("type UIChat/_inputWorld " + new string('a', 81), "call UIChat OnInputWorld");
        Assert.True(Tip("UIChat2"), "at most 80 letters");
        Play.Run("type UIChat/_inputWorld one", "call UIChat OnInputWorld", "type UIChat/_inputWorld two", "call UIChat OnInputWorld");
        Assert.True(Tip("UIChat4"), "one message in five seconds");
        Play.Run("call UIChat OnBtnClose", "wait 1");
        Assert.Null(Play.Find("UIChat"));
    }
}
