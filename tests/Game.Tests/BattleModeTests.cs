extern alias server;
using UnityEngine;
using Xunit;

// Part 7: dungeons, battle, arena, challenge, tower, encounter, bosses, gold touch and bread (jobs 13-19, 29).
public class BattleModeTests
{
    const string Map = "UI_WorldMapControl/_mapEctype/";

    static string Text(string path) => Play.Get<UILabel>(path).text;

    static void ToCity()
    {
        Assert.True(Play.Until(() => Object.FindObjectOfType<MainCity>() != null), "the main city opens");
        Play.Run("wait 1");
    }

    // Job 13: the world map opens the newest chapter with the seed's stars; a reached box is claimed, an unreached one previews.
    [Fact]
    public void WorldMapShowsTheChaptersStarsAndClaimsOnlyAReachedBox()
    {
        Play.InCity();
        SceneCommon.Instance.LoadScene("WorldMap");
        Assert.True(Play.Until(() => Play.Find(Map + "m_LabelStarNum") != null && Text(Map + "m_LabelStarNum") == "4"), "3 + 1 stars");
        Assert.Equal("Forest Path", Text(Map + "_ListLevelIcons[0]/_labelLevelName"));
        Assert.Equal("Chapter 1", Text(Map + "_LabelCharactor"));
        Play.Run("call " + Map.TrimEnd('/') + " HideTips", "call " + Map.TrimEnd('/') + " BtnBox 1");
        Assert.NotNull(Play.Find(Map + "m_AwardTipGobj"));
        Assert.DoesNotContain(2u, PlayerData.Instance.m_StarAwardList);
        Play.Run("call " + Map.TrimEnd('/') + " BtnBox 0");
        Assert.True(Play.Until(() => PlayerData.Instance.m_StarAwardList.Contains(1u)), "box 1 (3 stars) claimed");
        Assert.NotNull(Play.Find(Map + "m_lstBoxOpenGobj[0]"));
        Assert.Null(Play.Find(Map + "m_lstBoxCloseGobj[0]"));
        Play.Run("call UI_WorldMapControl OnReturnBtnClick");
        ToCity();
    }

    // Job 13: the level look-up; a sweep needs three stars, then a ticket (else it offers to buy).
    [Fact]
    public void LevelLookUpSweepNeedsThreeStarsThenATicket()
    {
        Play.InCity();
        SceneCommon.Instance.OpenUI(UIFlag.UI_Ectype, new EctypeParam(1002, 1, EctypeParam.enumComeFrom.WorldMap));
        Assert.True(Play.Until(() => Play.Find("UI_Ectype/m_Lookup") != null), "the look-up opens");
        Play.Run("wait 0.2");
        Assert.Equal("Mage Tower", Text("UI_Ectype/m_Lookup/_LevelName"));
        Play.Run("call UI_Ectype/m_Lookup OnBtnSwip1");
        Assert.Null(Play.Find("SceneCommon/m_MessageBoxYesNo"));
        SceneCommon.Instance.OpenUI(UIFlag.UI_Ectype, new EctypeParam(1001, 3, EctypeParam.enumComeFrom.WorldMap));
        Play.Run("wait 0.2", "call UI_Ectype/m_Lookup OnBtnSwip1");
        Assert.NotNull(Play.Find("SceneCommon/m_MessageBoxYesNo"));
        Assert.Equal("Buy 1 sweeps for 1 diamonds?", Text("SceneCommon/m_MessageBoxYesNo/m_Label"));
        Play.Run("call SceneCommon/m_MessageBoxYesNo OnButtonNo", "call UI_Ectype OnBtnClose");
        Assert.Null(Play.Find("UI_Ectype"));
    }

    // Job 29: the bread counts down to the level's stamina cap and counts buys left; gold touch counts its own.
    [Fact]
    public void BreadAndGoldTouchCountTheBuysLeft()
    {
        Play.InCity();
        server::Program.Push("msgRefreshAction", "{\"action\":60,\"action_check_time\":" + System.DateTimeOffset.UtcNow.ToUnixTimeSeconds() + "}");
        Assert.True(Play.Until(() => PlayerData.Instance.Action == 60), "stamina 60, checked now");
        SceneCommon.Instance.OpenUI(UIFlag.UI_Bread);
        Assert.True(Play.Until(() => Play.Find("UI_Bread/_LabelFullReverTime") != null && Text("UI_Bread/_LabelFullReverTime") != ""), "the bread counts down");
        Assert.Matches("^00:(4[5-9]|50):", Text("UI_Bread/_LabelFullReverTime")); // 10 points to the level's 70 at 300 s each
        Assert.Equal("[00ff00]4[-]/4", Text("UI_Bread/_LeftTime"));
        Play.Run("call UI_Bread OnBtnBuyBread");
        Assert.True(Play.Until(() => PlayerData.Instance.BuyBreadTimes == 1), "one bread bought");
        Assert.Equal("[00ff00]3[-]/4", Text("UI_Bread/_LeftTime"));
        Assert.Equal("100", Text("UI_Bread/_LabelNDiamonds")); // the second buy's price
        SceneCommon.Instance.OpenUI(UIFlag.UI_GoldTouch);
        Assert.True(Play.Until(() => Play.Find("UI_GoldTouch") != null && Play.Find("UI_Bread") == null), "gold touch replaces the bread");
        Play.Run("call UI_GoldTouch OnBtnBuyGold");
        Assert.True(Play.Until(() => PlayerData.Instance.BuyMoneyTimes == 1), "one gold touch");
        Assert.Equal("[00ff00]9/[-]10", Text("UI_GoldTouch/_LeftTime"));
        Play.Run("call UI_GoldTouch OnBtnClose");
        Assert.Null(Play.Find("UI_GoldTouch"));
    }
}
