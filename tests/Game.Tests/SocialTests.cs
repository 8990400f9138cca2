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

    static UIFlag? Shown() => CsharpSingleton<UIManager>.Instance.GetShowUIFrom()?.UIID;

    // a tip the code shows with SceneCommon.ShowTips (its key, as the table holds no text for it)
    static bool Tip(string key) => SceneCommon.Instance.GetComponentsInChildren<UILabel>(true).Any(l => l.text == key && l.gameObject.activeInHierarchy);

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
}
