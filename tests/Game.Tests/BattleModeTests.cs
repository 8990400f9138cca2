extern alias server;
using System.Linq;
using UnityEngine;
using Xunit;

// Dungeons, battle, arena, challenge, tower, encounter, bosses, gold touch and bread.
public class BattleModeTests
{
    const string Map = "UI_WorldMapControl/_mapEctype/";

    static string Text(string path) => Play.Get<UILabel>(path).text;

    // the look-up of a level of the world map's chapter (the map entered from the city)
    static void LookUp(int level)
    {
        if (Play.Find("UI_WorldMapControl") == null) Play.Tap("zhucheng_fuben");
        Assert.True(Play.Until(() => Play.Find(Map + "_ListLevelIcons[" + level + "]") != null, 30), "the world map opens");
        Play.Run("wait 1", "call " + Map + "_ListLevelIcons[" + level + "] OnBtnLevelMap");
        Assert.True(Play.Until(() => Play.Find("UI_Ectype/m_Lookup") != null), "the level look-up opens");
        Play.Run("wait 1");
    }

    static void ToCity()
    {
        Assert.True(Play.Until(() => Object.FindObjectOfType<MainCity>() != null), "the main city opens");
        Play.Run("wait 1");
    }

    // The world map opens the newest chapter with the seed's stars; a reached box is claimed, an unreached one previews its award.
    [Fact]
    public void WorldMapShowsTheChaptersStarsAndClaimsOnlyAReachedBox()
    {
        Play.InCity();
        SceneCommon.Instance.LoadScene("WorldMap");
        Assert.True(Play.Until(() => Play.Find(Map + "m_LabelStarNum") != null && Text(Map + "m_LabelStarNum") == "4"), "3 + 1 stars");
        Assert.Equal("Forest Path", Text(Map + "_ListLevelIcons[0]/_labelLevelName"));
        Assert.Equal("Chapter 1", Text(Map + "_LabelCharactor"));
        Assert.True(Play.Find(Map + "m_AwardTipGobj") == null && Play.Find(Map + "m_LabelRandomBossTime") == null, "no award preview nor boss clock before asked");
        Play.Run("call " + Map.TrimEnd('/') + " HideTips", "click " + Map + "m_lstBoxCloseGobj[1]");
        Assert.NotNull(Play.Find(Map + "m_AwardTipGobj"));
        Assert.Equal(("Diamond", "Exp Potion"), (Text(Map + "m_AwardTipGobj/m_lstAwardIcon[0]/m_LabelShowName"), Text(Map + "m_AwardTipGobj/m_lstAwardIcon[1]/m_LabelShowName")));
        Assert.Null(Play.Find(Map + "m_AwardTipGobj/m_lstAwardIcon[2]"));
        Assert.DoesNotContain(2u, PlayerData.Instance.m_StarAwardList);
        Play.Run("click " + Map + "m_lstBoxCloseGobj[0]");
        Assert.True(Play.Until(() => PlayerData.Instance.m_StarAwardList.Contains(1u)), "box 1 (3 stars) claimed");
        Assert.NotNull(Play.Find(Map + "m_lstBoxOpenGobj[0]"));
        Assert.Null(Play.Find(Map + "m_lstBoxCloseGobj[0]"));
        Play.Run("call UI_WorldMapControl OnReturnBtnClick");
        ToCity();
    }

    // The level look-up; a sweep needs three stars, then a ticket (else it offers to buy); a bought sweep shows its result (not
    // before); a sweep of many goes out the same way. The look-up's fast line-up stands in for it while open.
    [Fact]
    public void LevelLookUpSweepNeedsThreeStarsThenATicketAndShowsItsResult()
    {
        Play.InCity();
        LookUp(1);
        Assert.Equal("Mage Tower", Text("UI_Ectype/m_Lookup/_LevelName"));
        Play.Run("call UI_Ectype/m_Lookup OnBtnSwip1");
        Assert.Null(Play.Find("SceneCommon/m_MessageBoxYesNo"));
        Play.Run("call UI_Ectype OnBtnClose");
        LookUp(0);
        Assert.Null(Play.Find("UI_Ectype/m_SwipeRewards"));
        Play.Run("call UI_Ectype/m_Lookup FastSetFormation");
        Assert.True(Play.Until(() => Play.Find("UI_FasetSetArry") != null && Play.Find("UI_Ectype") == null), "the fast line-up");
        Play.Run("call UI_FasetSetArry OnBtnClose", "wait 0.2", "call UI_Ectype/m_Lookup OnBtnSwip1");
        Assert.NotNull(Play.Find("SceneCommon/m_MessageBoxYesNo"));
        Assert.Equal("Buy 1 sweeps for 1 diamonds?", Text("SceneCommon/m_MessageBoxYesNo/m_Label"));
        Play.RoleLevel(13); // the sweep's exp levels the team up
        Play.Run("call SceneCommon/m_MessageBoxYesNo OnButtonYes");
        Assert.True(Play.Until(() => Text("UI_Ectype/m_SwipeRewards/_LabelMoney") == "+100", 10), "the sweep's result: the level's gold");
        Assert.True(Play.Until(() => Play.Find("SceneCommon/m_MessageTeamLevelUp") != null), "the level-up");
        Assert.Equal("Your heroes grow stronger.", Text("SceneCommon/m_MessageTeamLevelUp/_LabelText"));
        Play.RoleLevel(12);
        Play.Run("call SceneCommon/m_MessageTeamLevelUp OnBtnClose");
        Assert.Equal("+10", Text("UI_Ectype/m_SwipeRewards/_LabelArrayEXP"));
        Assert.Single(Play.Find("UI_Ectype/m_SwipeRewards/_Grid").GetComponentsInChildren<UI_SwipeRewardIcon>());
        // sweeping many (open once the table's level has stars): as many as the stamina allows, bought the same way
        Play.Run("call UI_Ectype/m_Lookup OnBtnSwipes");
        Assert.Equal("Buy 10 sweeps for 10 diamonds?", Text("SceneCommon/m_MessageBoxYesNo/m_Label"));
        clientmsg.msgFighterSweepRes many = null;
        MessageHandler<clientmsg.msgFighterSweepRes>.DelegateProcess h = m => many = m;
        MessageDispatcher.msgFighterSweepRes += h;
        Play.Run("call SceneCommon/m_MessageBoxYesNo OnButtonYes");
        Assert.True(Play.Until(() => many != null), "the sweep goes out");
        MessageDispatcher.msgFighterSweepRes -= h;
        Play.Run("call UI_Ectype OnBtnClose", "wait 0.1");
        Assert.Null(Play.Find("UI_Ectype"));
        Play.Run("call UI_WorldMapControl OnReturnBtnClick");
        ToCity();
    }

    // The battle screen counts down the dungeon's time, shows the master's level and the damage dealt as numbers, takes the
    // auto-battle switch and pauses the clock; a lost fight's settlement (opened by its message) advises one gear and one hero path from
    // the fail rules, and its return leads to the world map.
    [Fact]
    public void BattleScreenCountsDownShowsDamageAndALostFightAdvises()
    {
        const string Battle = "UI_BattleControl/", Timer = Battle + "_BatterTimer/_labelCommonTime", Lost = Battle + "_BatteSettlementEctype/";
        Play.InCity();
        LookUp(0);
        Play.Run("call UI_Ectype/m_Lookup OnBtnChallenge");
        Assert.True(Play.Until(() => Play.Find(Timer) != null && Text(Timer).StartsWith("01:2"), 30), "the dungeon's 90 s count down");
        Assert.Equal("12", Text(Battle + "_MasterIcon/m_LevelLabel"));
        Assert.True(Play.Until(() => Object.FindObjectsOfType<UI_DamageNum>().Any(d => d.mLabel.text.StartsWith("right-")), 60), "a hit on a monster shows its damage");
        Play.Run("call " + Battle + "_BatterTimer OnBtnAutoBattle true");
        Assert.True(PSEctypeCommon.Instance.autoBattle);
        Play.Run("call " + Battle + "_BatterTimer OnBtnPause");
        string paused = Text(Timer);
        Play.Run("wait 2");
        Assert.Equal(paused, Text(Timer));
        Play.Run("call " + Battle + "_BatterTimer OnBtnResume");
        server::Program.Push("msgFightEndRes", "{\"win\":false}");
        Assert.True(Play.Until(() => Play.Find(Lost + "_WinArea") == null && Text(Lost + "_LostArea/_FailIconEquip/_LabelAdvice") == "Wear a piece in every slot"), "the lost fight's settlement");
        Assert.Equal(("Your party has no healer", "Recruit a healer in the gacha"), (Text(Lost + "_LostArea/_FailIconHero/_LabelDescribe"), Text(Lost + "_LostArea/_FailIconHero/_LabelAdvice")));
        Play.Run("call " + Battle + "_BatteSettlementEctype OnBtnReturn");
        Assert.True(Play.Until(() => Object.FindObjectOfType<UI_WorldMapControl>() != null, 30), "back on the world map");
        Play.Run("wait 1", "call UI_WorldMapControl OnReturnBtnClick");
        ToCity();
    }

    // a tip the code shows with SceneCommon.ShowTips (its key, as the table holds no text for it)
    static bool Tip(string key, params object[] args) => Play.Until(() => SceneCommon.Instance.GetComponentsInChildren<UILabel>().Any(l => l.text == string.Format(DataLoad.Instance.GetClientTips(key), args)), 1);

    // The tower shows the floors above the current one; the rank lists the climbers; a sweep climbs to the best floor and brings its
    // awards; a reset then needs one left; only the next floor opens its look-up; a won floor's settlement (opened by its message) climbs
    // the tower, offers no next floor past the top and returns to the tower, now cleared.
    [Fact]
    public void TowerSweepsToTheBestFloorThenClimbsOnlyTheNextToTheTop()
    {
        const string Won = "UI_BattleControl/_BatteSettlementEctype/";
        Play.InCity();
        Play.RoleLevel(15); // the tower's building opens at 15: the seed's role (12) is raised for the tap and put back
        Play.Tap("zhucheng_baicengta");
        Assert.True(Play.Until(() => Play.Find("UI_Tower/_listTowerFloors[1]") != null), "the tower opens");
        Play.RoleLevel(12);
        Play.Run("wait 0.5");
        Assert.Equal(("2", "3", ""), (Text("UI_Tower/_listTowerFloors[1]/_LabelFloor"), Text("UI_Tower/_listTowerFloors[2]/_LabelFloor"), Text("UI_Tower/_listTowerFloors[3]/_LabelFloor")));
        Assert.Equal(("[00ff00]2[-]", "[00ff00]5[-]"), (Text("UI_Tower/_LabelMaxFloor"), Text("UI_Tower/_LabelLeftChangeNums")));
        Assert.NotNull(Play.Find("UI_Tower/_ButtonSwipe"));
        Assert.Null(Play.Find("UI_Tower/_ButtonReset"));
        Play.Run("call UI_Tower/_listTowerFloors[2] OnBtnFloor", "wait 2.5");
        Assert.Null(Play.Find("UI_Ectype")); // floor 3 is not the next one
        Assert.Null(Play.Find("UI_Tower/_TowerRank"));
        Play.Run("call UI_Tower OnBtnRank");
        Assert.True(Play.Until(() => Play.Find("UI_Tower/_TowerRank") != null && Text("UI_Tower/_TowerRank/_LabelRank") == "2"), "the rank opens");
        Assert.Equal(("Alice", "Hero"), (Text("UI_Tower/_TowerRank/_listRankIcons[0]/_LabelName"), Text("UI_Tower/_TowerRank/_listRankIcons[1]/_LabelName")));
        Assert.Null(Play.Find("UI_Tower/_TowerRank/_listRankIcons[2]"));
        Play.Run("call UI_Tower/_TowerRank OnBtnClose", "call UI_Tower OnBtnSwip");
        Assert.True(Play.Until(() => (int)TowerData.Instance.TowerCurFloor == 2 && Play.Find("UI_Tower/_TowerAwards") != null && Text("UI_Tower/_TowerAwards/_moneyAwards") == "300"), "swept to the best floor, with its awards");
        Assert.NotNull(Play.Find("UI_Tower/_ButtonReset"));
        Play.Run("call UI_Tower OnBtnReset");
        Assert.True(Tip("UI_Tower1"), "no reset left below the tower's level");
        Assert.Equal(("3", ""), (Text("UI_Tower/_listTowerFloors[1]/_LabelFloor"), Text("UI_Tower/_listTowerFloors[2]/_LabelFloor")));
        Play.Run("call UI_Tower/_listTowerFloors[1] OnBtnFloor");
        Assert.True(Play.Until(() => Play.Find("UI_Ectype/m_Lookup") != null, 5), "the avatar walks to floor 3's look-up");
        Play.Run("wait 0.2");
        Assert.Equal("Floor 3", Text("UI_Ectype/m_Lookup/_LevelName"));
        Play.Run("call UI_Ectype/m_Lookup OnBtnChallenge");
        Assert.True(Play.Until(() => Play.Find("UI_BattleControl/_BatterTimer/_labelCommonTime") != null && PSBattleCommon.ectypeType == EctypeType.Tower, 30), "floor 3's fight");
        server::Program.Push("msgTowerFightEndRes", "{\"win\":true,\"curr_layer\":3,\"tower_reward\":{\"drop\":[{\"id\":10001,\"num\":1}]}}");
        Assert.True(Play.Until(() => TowerData.Instance.TowerHistoryMaxFloor == 3 && Play.Find(Won + "_LostArea") == null), "the won floor's settlement");
        Assert.Equal((3, 1), ((int)TowerData.Instance.TowerCurFloor, TowerData.Instance.TowerFightTimes));
        Play.Run("call " + Won.TrimEnd('/') + " OnBtnNextLevel");
        Assert.True(Tip("TowerData2"), "no floor above the top");
        Play.Run("call " + Won.TrimEnd('/') + " OnBtnReturn");
        Assert.True(Play.Until(() => Play.Find("UI_Tower") != null && Text("UI_Tower/_LabelMaxFloor") == "[FFD800]3[-]", 30), "back on the tower, cleared");
        Play.Run("call UI_Tower OnBtnClose", "wait 0.1");
        Assert.Null(Play.Find("UI_Tower"));
    }

    // The arena's rules show the awards of the seed's rank 9 (ranks 2-10) and of the next rank (1); at rank 1 its own alone.
    [Fact]
    public void ArenaRulesShowThisAndTheNextRanksAwards()
    {
        Play.InCity();
        Play.Tap("zhucheng_jingjichang");
        Assert.True(Play.Until(() => Play.Find("UI_Arena/m_ArenaRoot") != null), "the arena opens");
        Play.Run("wait 1", "call UI_Arena/m_ArenaRoot OnBtnRuleTip", "wait 0.5");
        string[] Awards(string tip) => Play.Find("UI_Arena/m_ArenaRoot/" + tip)?.GetComponentsInChildren<UILabel>().Where(l => l.name == "m_LabelNum").Select(l => l.text).ToArray();
        Assert.Equal(new[] { "300", "30000", "500", "50000" }, Awards("_RuleNextAwardTip"));
        Play.Run("call UI_Arena/m_ArenaRoot/_RuleNextAwardTip OnHideTouch");
        // the server's rank refresh
        void Rank(int rank)
        {
            server::Program.Push("msgRankRefreshRes", "{\"refresh\": {\"data\": [{\"type\": \"FivePVPOrder\", \"name\": \"Hero\", \"rank\": " + rank + "}]}}");
            Assert.True(Play.Until(() => CsharpSingleton<ArenaData>.Instance.m_SelfRank == rank));
        }
        Rank(1);
        Play.Run("call UI_Arena/m_ArenaRoot OnBtnRuleTip", "wait 0.5");
        Assert.Equal(new[] { "500", "50000" }, Awards("_Ruletip"));
        Rank(9);
        Play.Run("call UI_Arena/m_ArenaRoot/_Ruletip OnHideTouch", "call UI_Arena/m_ArenaRoot OnBtnClose", "wait 1");
    }

    // From the activity dungeon building's hub, the challenge lists the server's solo and team levels with the passes left;
    // its star box previews its award until reached; a team level with no passes a day is refused; a solo fight's settlement (by its
    // message) names its trial and its goals and returns; closing goes back through the hub to the city.
    [Fact]
    public void ChallengeListsTheLevelsPreviewsItsBoxAndRefusesALevelWithNoPassesLeft()
    {
        Play.InCity();
        Play.Tap("huodongfb");
        Assert.True(Play.Until(() => Play.Find("UI_ChallengeActivityEctype") != null), "the building's hub");
        Play.Run("wait 0.2", "call UI_ChallengeActivityEctype OnBtnChallenge");
        Assert.True(Play.Until(() => Play.Find("UI_Challenge/_ListSoloIcons[0]") != null && Text("UI_Challenge/_ListSoloIcons[0]/_LabelName") != ""), "the levels arrive");
        Play.Run("wait 0.2");
        Assert.Equal(("Healer Trial", "2", "Team Heal"), (Text("UI_Challenge/_ListSoloIcons[0]/_LabelName"), Text("UI_Challenge/_ListSoloIcons[0]/_LabelCount"), Text("UI_Challenge/_ListTeamIcons[0]/_LabelName")));
        Assert.Null(Play.Find("UI_Challenge/_ListSoloIcons[1]"));
        Assert.Null(Play.Find("UI_Challenge/_ListTeamIcons[1]"));
        Assert.Equal(("0", "3"), (Text("UI_Challenge/_LableCurSoloStarNum"), Text("UI_Challenge/_ChallengeBox/_LabelStarNum")));
        Assert.Null(Play.Find("UI_Challenge/_GameObjectStarAward"));
        Play.Run("call UI_Challenge/_ChallengeBox OnBtnBox");
        Assert.NotNull(Play.Find("UI_Challenge/_GameObjectStarAward"));
        Assert.Equal(("Gold", "Diamond"), (Text("UI_Challenge/_GameObjectStarAward/_lstAwardIcon[0]/m_LabelShowName"), Text("UI_Challenge/_GameObjectStarAward/_lstAwardIcon[1]/m_LabelShowName")));
        Assert.Null(Play.Find("UI_Challenge/_GameObjectStarAward/_lstAwardIcon[2]"));
        Assert.DoesNotContain(4u, PlayerData.Instance.m_StarAwardList);
        server::Program.Push("msgAckChallengeSelfRank", "{\"brief_info\":{\"order_brief_info\":[{\"char_id\":3000000000,\"value\":50},{\"char_id\":1001,\"value\":50}]}}");
        Assert.True(Play.Until(() => ChallengeData.Instance.SelfRank != 0), "the rank arrives");
        Assert.Equal((1, "Your rank: 1"), (ChallengeData.Instance.SelfRank, Text("UI_Challenge/_Ruletip/_LabelTop"))); // equal points: the lower id ranks first
        Play.Run("call UI_Challenge OnBtnCloseStarAward", "call UI_Challenge/_ListTeamIcons[0] OnBtnLevel");
        Assert.True(Play.Until(() => Play.Find("UI_Ectype/m_Lookup") != null), "the team level's look-up");
        Play.Run("wait 0.2", "call UI_Ectype/m_Lookup OnBtnChallenge");
        Assert.True(Tip("UI_LevelLookUp12"), "no team passes a day");
        Play.Run("call UI_Ectype OnBtnClose", "call UI_Challenge/_ListSoloIcons[0] OnBtnLevel");
        Assert.True(Play.Until(() => Play.Find("UI_Ectype/m_Lookup") != null), "the solo level's look-up");
        Play.Run("wait 0.2", "call UI_Ectype/m_Lookup OnBtnChallenge");
        Assert.True(Play.Until(() => Play.Find("UI_BattleControl/_BattleSettlementChallenge") != null && PSBattleCommon.ectypeType == EctypeType.Challenge, 30), "the solo fight");
        // the fight's own end checks the goals: the hero took less damage than its full health (a type 5 goal, in the level's second slot)
        Assert.True(Play.Until(() => ChallengeData.Instance.CompleteChallenge.Contains(2), 120), "the damage goal is met");
        server::Program.Push("msgFightEndRes", "{\"win\":true,\"rating\":2}");
        Assert.True(Play.Until(() => Text("UI_BattleControl/_BattleSettlementChallenge/_LabelTypeDes") == DataLoad.Instance.GetClientTips("UI_BatteSettlementChallenge1"), 10), "the healer trial's settlement");
        string[] goals = { "Heal more than 1000", "Keep every hero above half health", "Take less damage than your hero's full health" };
        Assert.True(Play.Until(() => new[] { 1, 2, 3 }.Select(i => Text("UI_BattleControl/_BattleSettlementChallenge/_LabelStartDes" + i)).OrderBy(t => t).SequenceEqual(goals)), "its goals");
        Play.Run("call UI_BattleControl/_BattleSettlementChallenge OnBtnReturn");
        Assert.True(Play.Until(() => Play.Find("UI_Challenge") != null && Object.FindObjectOfType<MainCity>() != null, 30), "back to the challenge");
        Play.Run("wait 1", "call UI_Challenge OnBtnClose");
        Assert.True(Play.Until(() => Play.Find("UI_ChallengeActivityEctype") != null && Play.Find("UI_Challenge") == null), "back to the hub");
        Play.Run("wait 0.2", "call UI_ChallengeActivityEctype OnBtnClose", "wait 0.1");
        Assert.Null(Play.Find("UI_ChallengeActivityEctype"));
    }

    // The encounter counts the fights left and shows the server's rival and the awards for the level; a friend's help costs
    // diamonds, and a second call is refused while the helper stands; a lost fight's settlement (by its message) leads back to the
    // encounter, which stays open.
    [Fact]
    public void EncounterShowsTheRivalAndTakesOneHelperAtATime()
    {
        Play.InCity();
        long now = System.DateTimeOffset.UtcNow.ToUnixTimeSeconds();
        server::Program.Push("msgNotifyEngagement", "{\"lastCount\":2,\"lastBeginTime\":" + now + ",\"lastChangeTime\":" + now + "}");
        Assert.True(Play.Until(() => EncounterData.Instance.EncounterNum == 2), "the encounter's second fight");
        // the rival walks in the city when it is entered again (from the world map), and a tap on him opens the encounter
        Play.Tap("zhucheng_fuben");
        Assert.True(Play.Until(() => Play.Find("UI_WorldMapControl") != null), "the world map");
        Play.Run("call UI_WorldMapControl OnReturnBtnClick");
        Assert.True(Play.Until(() => Object.FindObjectOfType<MainCityEncouterWalker>() != null, 20), "the rival walks in the city"); // the city's own walkers are knights too
        Play.Tap("/knight(Clone)");
        Assert.True(Play.Until(() => Play.Find("UI_Encounter") != null && Text("UI_Encounter/_Rival.m_LabelName") == "Drifter"), "the rival arrives");
        Assert.Equal(("[00ff00]3[-]", "5", "7"), (Text("UI_Encounter/_LabelEncounterNum"), Text("UI_Encounter/_LableEncounterMaxNum"), Text("UI_Encounter/_Rival.m_LabelRank")));
        Assert.Equal(("Exp Potion", "Iron Ore"), (Text("UI_Encounter/_listAwardItems[0]/m_LabelShowName"), Text("UI_Encounter/_listAwardItems[1]/m_LabelShowName")));
        Assert.Null(Play.Find("UI_Encounter/_listAwardItems[2]"));
        Assert.Null(Play.Find("UI_Encounter/_ButtonRefeshRival")); // a new rival only after the 60 s wait
        Play.Run("call UI_Encounter OnBtnRivalInfo");
        Assert.True(Play.Find("UI_Encounter/_LookFormationEquip/HeadList[0]") != null, "the rival's line-up");
        Play.Run("call UI_Encounter OnBtnCallFriend");
        Assert.Equal("Call a friend for 10 Diamond?", Text("SceneCommon/m_MessageBoxYesNo/m_Label"));
        Play.Run("call SceneCommon/m_MessageBoxYesNo OnButtonYes");
        Assert.True(Play.Until(() => EncounterData.Instance.IsHaveHelper && Play.Find("UI_Encounter/_SpriteCalledHelper") != null && Play.Find("UI_Encounter/_SpriteCallHelper") == null), "the friend helps");
        Play.Run("call UI_Encounter OnBtnCallFriend");
        Assert.True(Tip("UI_Encounter1"), "one helper at a time");
        Play.Run("call UI_Encounter OnBtnEncounterFight");
        Assert.True(Play.Until(() => Play.Find("UI_BattleControl/_BatteSettlementEncounter") != null && PSBattleCommon.ectypeType == EctypeType.Encounter, 30), "the fight with the rival");
        server::Program.Push("msgAckEngagementFightEnd", "{\"win\":false}");
        Assert.True(Play.Until(() => Text("UI_BattleControl/_BatteSettlementEncounter/_LabelLostWords") == DataLoad.Instance.GetClientTips("EncounterFailWord")), "the lost fight's settlement");
        Assert.True(EncounterData.Instance.IsEncounterOpen(), "a lost encounter stays open");
        Play.Run("call UI_BattleControl/_BatteSettlementEncounter OnBtnReturn");
        Assert.True(Play.Until(() => Play.Find("UI_Encounter") != null && Object.FindObjectOfType<MainCity>() != null, 30), "back to the encounter");
        Play.Run("wait 1", "call UI_Encounter OnBtnClose", "wait 0.1");
        Assert.Null(Play.Find("UI_Encounter"));
    }

    // In raid hours the raid boss's look-up asks for the guild's raid teams, and their list opens the screen; a team's detail
    // shows its members; joining one asks first and opens the team with its members; a full team is refused; once kicked, neither a new
    // team nor a join is allowed until the kick's cool-down ends, and a team's name must fit.
    [Fact]
    public void RaidTeamsListJoinAndTheKickCoolDown()
    {
        Play.InCity();
        GuildData guild = CsharpSingleton<GuildData>.Instance;
        System.TimeSpan offset = DateTimeHelper.Now - System.DateTime.Now;
        int level = guild.GuildLevel;
        try
        {
            server::Program.Push("msgNotifySyncTime", "{\"cursec\":" + new System.DateTimeOffset(System.DateTime.Today.AddHours(12).AddMinutes(30)).ToUnixTimeSeconds() + "}");
            server::Program.Push("msgNotifyGuildBossInfo", "{\"guild_boss\":{\"ectype_id\":20001}}");
            Assert.True(Play.Until(() => DateTimeHelper.Now.Hour == 12 && DateTimeHelper.Now.Minute == 30 && guild.Boss.ectype_id == 20001), "raid hours, the boss");
            guild.GuildLevel = 2; // the guild table's top level, where raids open
            Play.Run("call MainCity OnBtnGuildBoss", "wait 1", "call UI_GuildNestLookup BtnTeam", "wait 0.5");
            Assert.True(Play.Until(() => Play.Find("UI_BossRainTeam/m_GuildBossLst") != null), "the raid teams open");
        }
        finally
        {
            DateTimeHelper.Now = System.DateTime.Now + offset; // the clock the other tests run on
            guild.GuildLevel = level;
        }
        UI_BossRainIcon team = null; // the list asks the server for its teams every 300 frames: the seed's two
        Assert.True(Play.Until(() => (team = Play.Find("UI_BossRainTeam").GetComponentsInChildren<UI_BossRainIcon>().FirstOrDefault(i => i.transform.Find("_LabelName").GetComponent<UILabel>().text == "Pal Raid")) != null, 15), "the team is listed");
        Assert.Equal("[4eff00]2[-]/[ff2400]10[-]", Text("UI_BossRainTeam/m_GuildBossLst/m_LabelMaxTeam"));
        Assert.Equal("[4eff00]1[-]/[ff2400]5[-]", team.transform.Find("m_LabelMaxTeam").GetComponent<UILabel>().text);
        Assert.Null(Play.Find("UI_BossRainTeam/m_GuildBossLst/m_BossTeamDetail")); // the team's detail, until its row's detail button
        team.BtnDetial();
        Assert.Equal("Pal", Text("UI_BossRainTeam/m_GuildBossLst/m_BossTeamDetail/m_lstHero[0]/m_LabelName"));
        team.BtnJoin();
        Play.Run("call SceneCommon/m_MessageBoxYesNo OnButtonYes");
        Assert.True(Play.Until(() => Play.Find("UI_BossRainTeam/m_TeamJoin") != null && Play.Find("UI_BossRainTeam/m_GuildBossLst") == null), "in the team");
        Assert.Equal(("Pal Raid", 1u), (Text("UI_BossRainTeam/m_TeamJoin/m_LabelTittle"), GuildData.Instance.GuildBossTeamID));
        server::Program.Push("msgAckEnterGuildBossTeam", "{\"result\":\"Result_Fail_NumLimit\"}");
        Assert.True(Tip("UI_GuildBossTeamlst3"), "a full team");
        server::Program.Push("msgNotifyBeKickGuildBossTeam", "{}");
        Assert.True(Play.Until(() => Play.Find("UI_BossRainTeam/m_GuildBossLst") != null && GuildData.Instance.GuildBossTeamID == 0), "kicked back to the list");
        Assert.True(Tip("UI_BossRainTeam4"));
        team.BtnJoin();
        Play.Run("call SceneCommon/m_MessageBoxYesNo OnButtonYes");
        Assert.True(Tip("UI_GuildBossTeamlst2"), "no join within the kick's cool-down");
        Play.Run("call UI_BossRainTeam Creat", "type UI_BossRainTeam/m_CreatTeam/m_Input The Thirteen Knights", "call UI_BossRainTeam/m_CreatTeam OnCommit");
        Assert.True(Tip("UI_BossRaidTeamCreat3"), "a name of 12 letters at most");
        Play.Run("type UI_BossRainTeam/m_CreatTeam/m_Input Hero Raid", "call UI_BossRainTeam/m_CreatTeam OnCommit");
        Assert.True(Tip("UI_BossRaidTeamCreat5", 1), "no new team within the kick's cool-down");
        Play.Run("call UI_BossRainTeam Close", "wait 0.1");
        Assert.Null(Play.Find("UI_BossRainTeam"));
    }

    // Back in the city in raid hours, the city asks the server for the guild's raid team count, which shows its tip.
    [Fact]
    public void CityInRaidHoursAsksTheRaidTeamCount()
    {
        Play.InCity();
        System.TimeSpan offset = DateTimeHelper.Now - System.DateTime.Now;
        CsharpSingleton<ActivityData>.Instance.BossTeamNum = 0;
        try
        {
            server::Program.Push("msgNotifySyncTime", "{\"cursec\":" + new System.DateTimeOffset(System.DateTime.Today.AddHours(12).AddMinutes(30)).ToUnixTimeSeconds() + "}");
            Assert.True(Play.Until(() => DateTimeHelper.Now.Hour == 12 && DateTimeHelper.Now.Minute == 30), "raid hours");
            Play.Tap("TYyang"); // the valley, and back
            Assert.True(Play.Until(() => Play.Find("UI_Farm/MainInfo") != null), "the valley opens");
            Play.Run("call UI_Farm CloseFarm");
            Assert.True(Play.Until(() => CsharpSingleton<ActivityData>.Instance.BossTeamNum == 2 && Play.Find("MainCity/_BossTeamTipObj") != null), "the seed's two teams");
        }
        finally
        {
            DateTimeHelper.Now = System.DateTime.Now + offset; // the clock the other tests run on
        }
    }

    // The bread counts down to the level's stamina cap and counts buys left; gold touch counts its own.
    [Fact]
    public void BreadAndGoldTouchCountTheBuysLeft()
    {
        Play.InCity();
        server::Program.Push("msgRefreshAction", "{\"action\":60,\"action_check_time\":" + System.DateTimeOffset.UtcNow.ToUnixTimeSeconds() + "}");
        Assert.True(Play.Until(() => PlayerData.Instance.Action == 60), "stamina 60, checked now");
        Play.Run("call MainCity OnBreadBuy"); // the city's stamina button
        Assert.True(Play.Until(() => Play.Find("UI_Bread/_LabelFullReverTime") != null && Text("UI_Bread/_LabelFullReverTime") != ""), "the bread counts down");
        Assert.Matches("^00:(4[5-9]|50):", Text("UI_Bread/_LabelFullReverTime")); // 10 points to the level's 70 at 300 s each
        Assert.Equal("[00ff00]4[-]/4", Text("UI_Bread/_LeftTime"));
        Play.Run("call UI_Bread OnBtnBuyBread");
        Assert.True(Play.Until(() => PlayerData.Instance.BuyBreadTimes == 1), "one bread bought");
        Assert.Equal("[00ff00]3[-]/4", Text("UI_Bread/_LeftTime"));
        Assert.Equal("100", Text("UI_Bread/_LabelNDiamonds")); // the second buy's price
        Play.Run("call MainCity OnGoldBuy"); // the city's coins button
        Assert.True(Play.Until(() => Play.Find("UI_GoldTouch") != null && Play.Find("UI_Bread") == null), "gold touch replaces the bread");
        Play.Run("call UI_GoldTouch OnBtnBuyGold");
        Assert.True(Play.Until(() => PlayerData.Instance.BuyMoneyTimes == 1), "one gold touch");
        Assert.Equal("[00ff00]9/[-]10", Text("UI_GoldTouch/_LeftTime"));
        Assert.Equal("12000", Text("UI_GoldTouch/_LabelNMoney")); // VIP 1's gold a touch
        Assert.Equal("[d2691e]12000[-]", CsharpSingleton<GlobalSet>.Instance.GoldTouchRecord.Last());
        Play.Run("call UI_GoldTouch OnBtnClose", "wait 0.1");
        Assert.Null(Play.Find("UI_GoldTouch"));
    }

    // The world boss from the siege screen: refused outside its hours (the client's clock); at 20:10 (the server's clock) a
    // fight uses an attempt and loads the boss's dungeon, its party given the prayed skills, and its short time runs out; the server's answer to the fight's end shows
    // the damage and the rank, and the return leads back to the siege screen.
    [Fact]
    public void WorldBossFightsOnlyInItsHoursAndSettlesTheDamageAndRank()
    {
        const string Settle = "UI_BattleControl/_BatteSettlemenWorldboss/";
        Play.InCity();
        Play.Tap("zhucheng_sword");
        Play.Run("wait 1", "call UI_SiegeCOC OnBtnSiege");
        Assert.True(Play.Until(() => Play.Find("UI_Siege/_LabelSiegeName") != null && Text("UI_Siege/_LabelSiegeName") == "Dragon Siege"), "the boss arrives");
        Assert.Equal("25.00 %", Text("UI_Siege/_LabelProgress")); // 600 of its 800 hp left
        Assert.Equal(("Mage Master", "3"), (Text("UI_Siege/_LabelMayorName"), Text("UI_Siege/_LabelLeftTimes")));
        System.TimeSpan offset = DateTimeHelper.Now - System.DateTime.Now;
        try
        {
            void At(int hour)
            {
                Assert.True(server::Program.Push("msgNotifySyncTime", "{\"cursec\":" + new System.DateTimeOffset(System.DateTime.Today.AddHours(hour).AddMinutes(10)).ToUnixTimeSeconds() + "}"));
                Assert.True(Play.Until(() => DateTimeHelper.Now.Hour == hour && DateTimeHelper.Now.Minute == 10), "the server's clock");
            }
            At(18);
            Play.Run("call UI_Siege OnBtnFight");
            Assert.True(Tip("UI_Siege3"), "outside the boss's hours");
            At(20);
            SiegeData siege = CsharpSingleton<SiegeData>.Instance;
            int prayed = (siege.GetPrayData(100202)?.PrayNum ?? 0) + 1;
            server::Program.Push("msgWorldBossBuffRes", "{\"buff_id\":100202}");
            Assert.True(Play.Until(() => siege.GetPrayData(100202)?.PrayNum == prayed), "a prayer for Meteor");
            Play.Run("call UI_Siege OnBtnFight");
            if (Play.Find("SceneCommon/m_MessageBoxYesNo") != null) Play.Run("call SceneCommon/m_MessageBoxYesNo OnButtonYes"); // fewer than four heroes in the line-up
            Assert.True(Play.Until(() => Play.Find("UI_BattleControl") != null && PSBattleCommon.ectypeType == EctypeType.Siege, 30), "the boss's dungeon");
            Assert.Equal(2, (int)siege.SiegeLeftTimes);
            Assert.Equal(prayed, CsharpSingleton<PSBattlePrayData>.Instance.dicEquipSkill[100202]); // the party fights with the prayed skill
            Assert.True(Play.Until(() => Play.Find(Settle + "_LableDamege") != null && Text(Settle + "_LableDamege") == "1200", 30), "the time runs out: the server's damage");
            Assert.Equal("3", Text(Settle + "_LableRank"));
            Play.Run("call " + Settle.TrimEnd('/') + " OnBtnReturn");
            Assert.True(Play.Until(() => Play.Find("UI_Siege/_LabelSiegeName") != null && Object.FindObjectOfType<MainCity>() != null, 30), "back on the siege screen");
        }
        finally
        {
            DateTimeHelper.Now = System.DateTime.Now + offset; // the clock the other tests run on
        }
        Play.Run("wait 1", "call UI_Siege OnBtnClose", "wait 1", "call UI_SiegeCOC OnBtnClose", "wait 1");
        Assert.Null(Play.Find("UI_SiegeCOC"));
    }

    // A closed screen goes with its close: the activity dungeons, closed before, stay closed when the siege's fast line-up closes.
    [Fact]
    public void ActivityDungeonsStayClosedWhenTheSiegesFastLineUpCloses()
    {
        Play.InCity();
        Play.Tap("huodongfb");
        Play.Run("wait 0.5", "call UI_ChallengeActivityEctype OnBtnActivityEctype");
        Assert.True(Play.Until(() => Play.Find("UI_ActivityEctype") != null), "the activity dungeons");
        Play.Run("wait 0.5", "call UI_ActivityEctype OnBtnClose", "wait 0.5", "call UI_ChallengeActivityEctype OnBtnClose");
        Play.Tap("zhucheng_sword");
        Play.Run("wait 1", "call UI_SiegeCOC OnBtnSiege");
        Assert.True(Play.Until(() => Play.Find("UI_Siege/_LabelSiegeName") != null), "the siege");
        Play.Run("call UI_Siege FastSetFormation");
        Assert.True(Play.Until(() => Play.Find("UI_FasetSetArry") != null), "the fast line-up");
        Play.Run("wait 0.5", "call UI_FasetSetArry OnBtnClose");
        Assert.True(Play.Until(() => Play.Find("UI_Siege") != null && Play.Find("UI_FasetSetArry") == null), "back on the siege");
        Assert.Null(Play.Find("UI_ActivityEctype"));
        Play.Run("call UI_Siege OnBtnClose", "wait 1", "call UI_SiegeCOC OnBtnClose", "wait 1");
    }

    // The guild nest's boss, from its chapter: refused while another member fights it (not for one's own fight); the challenge
    // opens the line-up, whose start loads the nest's dungeon with the server's monsters; when its short time runs out the server's
    // answer to the fight's end shows the damage dealt; the attempt is counted, the boss's hp left kept, and the return leads back to
    // the chapter.
    [Fact]
    public void GuildNestBossWaitsForAnotherMembersFightThenSettlesTheDamage()
    {
        const string Settle = "UI_BattleControl/_BatteSettlemenGuildEctype/";
        Play.InCity();
        GuildData guild = CsharpSingleton<GuildData>.Instance;
        Play.RoleLevel(20); // the guild's building opens at 20: the seed's role (12) is raised for the tap and put back
        Play.Tap("zhucheng_gonghui");
        Assert.True(Play.Until(() => Play.Find("UI_Guild/m_GuildRoot") != null), "the guild opens");
        Play.RoleLevel(12);
        Play.Run("call UI_Guild/m_GuildRoot OnBtnBoss", "wait 1", "call UI_Guild/m_GuildRoot/m_GuildNest OnBtnChapter 1");
        Assert.True(Play.Until(() => Play.Find("UI_GuildNestChapter/m_PrefabIcon(Clone)") != null && Text("UI_GuildNestChapter/m_PrefabIcon(Clone)/m_LabelName") == "Goblin Nest"), "the chapter's first level");
        string Nest(string member, long time) => "{\"nest_ectype\":{\"ectype_id\":2001,\"curr_member_name\":\"" + member + "\",\"curr_member_time\":" + time
            + ",\"nest_monster\":[{\"monster_session\":1,\"monster_pos\":5,\"monster_id\":10003,\"monster_hp\":400}]}}";
        server::Program.Push("msgViewGuildNestInfoRes", Nest("Alice", DateTimeHelper.ToTimestamp(DateTimeHelper.Now)));
        Assert.True(Play.Until(() => guild.GetNestEctype(2001).CurrMemberName == "Alice"), "Alice fights the boss");
        Play.Run("call UI_GuildNestChapter/m_PrefabIcon(Clone) OnBtnLevelMap");
        Assert.True(Play.Until(() => Play.Find("UI_GuildNestLookup") != null), "the level's look-up");
        Assert.True(Play.Find("UI_GuildNestChapter/m_PrefabIcon") == null && Play.Find("UI_GuildNestLookup/m_GuildRank") == null, "no icon template nor rank before asked");
        Play.Run("call UI_GuildNestLookup BtnRank");
        Assert.True(Play.Until(() => Play.Find("UI_GuildNestLookup/m_GuildRank/m_LabelGold") != null && Text("UI_GuildNestLookup/m_GuildRank/m_LabelGold") != ""), "the rank's reward");
        Assert.Equal(("2", "50", "1000"), (Text("UI_GuildNestLookup/m_GuildRank/_LabelSelfRank"), Text("UI_GuildNestLookup/m_GuildRank/m_LabelHonour"), Text("UI_GuildNestLookup/m_GuildRank/m_LabelGold")));
        Play.Run("call UI_GuildNestLookup Close", "wait 0.2", "call UI_GuildNestLookup OnBtnChallenge");
        Assert.True(Tip("UI_GuildNestLookup1"), "one member at a time");
        server::Program.Push("msgViewGuildNestInfoRes", Nest(PlayerData.Instance.Name, DateTimeHelper.ToTimestamp(DateTimeHelper.Now)));
        Assert.True(Play.Until(() => guild.GetNestEctype(2001).CurrMemberName == PlayerData.Instance.Name), "one's own fight does not block");
        int times = guild.NestleTimes;
        Play.Run("call UI_GuildNestLookup OnBtnChallenge");
        Assert.True(Play.Until(() => Play.Find("UI_GuildEmbattle") != null), "the line-up");
        Play.Run("wait 0.2", "call UI_GuildEmbattle OnBtnConfirm");
        Assert.True(Play.Until(() => Play.Find("UI_BattleControl") != null && PSBattleCommon.ectypeType == EctypeType.Guild, 30), "the nest's dungeon");
        Assert.Equal(times + 1, guild.NestleTimes);
        Assert.Contains(CsharpSingleton<PSEctypeCommon>.Instance.listRightRole, r => r.fightInfo.id == 10003);
        Assert.True(Play.Until(() => Play.Find(Settle + "_LableNomalContriHurt") != null && Text(Settle + "_LableNomalContriHurt") == "+400", 30), "the time runs out: the server's damage");
        Assert.True(guild.GetNestEctype(2001).MonsterList.Single().MonsterHP < 400, "the boss's hp left goes back to the nest");
        Play.Run("call " + Settle.TrimEnd('/') + " OnBtnReturn");
        Assert.True(Play.Until(() => Object.FindObjectOfType<MainCity>() != null && Play.Find("UI_GuildNestChapter/m_PrefabIcon(Clone)") != null, 30), "back on the nest's chapter");
        Play.Run("wait 1", "call UI_GuildNestChapter OnBtnClose", "wait 1", "call UI_Guild OnBtnClose", "wait 1");
        Assert.Null(Play.Find("UI_GuildNestChapter"));
    }

    // The raid boss from the joined team's panel: refused below the members it needs; with the seed's three players the start
    // loads the raid's dungeon with the team on its side and the guild boss's monster; when its short time runs out the client's end and
    // the server's results (the seed's answer to it) settle the team's damage, one's own share and the other members' dkp.
    [Fact]
    public void RaidBossStartsWithEnoughMembersAndSettlesTheTeamsResults()
    {
        const string Team = "UI_BossRainTeam/m_TeamJoin", Settle = "UI_BattleControl/_BatteSettlemenGuildEctype/";
        Play.InCity();
        GuildData guild = CsharpSingleton<GuildData>.Instance;
        guild.RaidEctypeId = 20001; // the boss's look-up names its dungeon (UI_GuildNestLookup.OnShowForm)
        server::Program.Push("msgNotifyGuildBossInfo", "{\"guild_boss\":{\"ectype_id\":20001,\"lst_monster_info\":[{\"wave\":1,\"position\":5,\"id\":10003,\"current_hp\":1500,\"max_hp\":1500,\"last_hp\":1500}]}}");
        server::Program.Push("NotifyGuldBossTeamList", "{\"lst_team\":[{\"team_id\":2,\"team_name\":\"Hero Raid\",\"leader_id\":1001,\"userdata\":["
            + "{\"charinfo\":{\"charid\":1001,\"name\":\"Hero\",\"level\":12,\"head\":1},\"pro_info\":{\"pro\":1002,\"level\":12}}]}]}");
        Assert.True(Play.Until(() => guild.Boss.ectype_id == 20001 && guild.m_DicGuildBossTeam.ContainsKey(2)), "the boss and the team");
        // a team invite's link in the guild chat (ChatUrlClick) joins at once; not tapped: the host gives no chat line that script, the link
        // asks for raid hours and a team without oneself, and the team list's join is RaidTeamsListJoinAndTheKickCoolDown's way
        SceneCommon.Instance.OpenUI(UIFlag.UI_GuildBossRaid, 2u);
        Assert.True(Play.Until(() => Play.Find(Team) != null && Text(Team + "/m_LabelTittle") == "Hero Raid"), "in the team");
        Play.Run("call " + Team + " BtnChallenge");
        Assert.True(Tip("UI_BossTeamAlreadyJoin5", 3), "three members to start");
        Assert.Null(Play.Find("UI_BattleControl"));
        server::Program.Push("NotifyGuldBossTeamList", null);
        Assert.True(Play.Until(() => Text(Team + "/m_LabelMaxNum") == "[4eff00]3[-]/[ff2400]5[-]"), "the seed's three players");
        Play.Run("call " + Team + " BtnChallenge");
        Assert.True(Play.Until(() => Play.Find("UI_BattleControl") != null && PSBattleCommon.ectypeType == EctypeType.Raid, 30), "the raid's dungeon");
        PSEctypeCommon fight = CsharpSingleton<PSEctypeCommon>.Instance;
        Assert.Equal(new[] { "Alice", "Bob", "Hero" }, fight.listLeftRole.Select(r => r.showName).OrderBy(n => n));
        Assert.Contains(fight.listRightRole, r => r.fightInfo.id == 10003);
        Assert.True(Play.Until(() => Play.Find(Settle + "m_LabelBossSelfContribute") != null && Text(Settle + "m_LabelBossSelfContribute") == "700", 30), "the time runs out: one's own damage");
        Assert.True(Play.Until(() => Text(Settle + "m_BossTotalHurt") == "+1000" && Text(Settle + "m_LabelDPk") == "+120"), "the team's damage, one's own dkp");
        Assert.Equal(("+80", "+60"), (Text(Settle + "_listRiadLabelDKP[0]"), Text(Settle + "_listRiadLabelDKP[1]"))); // the other members'
        Play.Run("call " + Settle.TrimEnd('/') + " OnBtnReturn");
        Assert.True(Play.Until(() => Object.FindObjectOfType<MainCity>() != null, 30), "back to the city");
        Play.Run("wait 1");
    }

    // The world boss's tries used up, the fight offers a reset for the VIP level's first price, which the server's answer
    // grants; the next reset's price is more than the diamonds held, so the purchase box offers a top-up and nothing is asked of the server.
    [Fact]
    public void WorldBossResetIsBoughtWhenTheTriesRunOutAndShortOfDiamondsOffersATopUp()
    {
        Play.InCity();
        Play.Tap("zhucheng_sword");
        Play.Run("wait 1", "call UI_SiegeCOC OnBtnSiege");
        Assert.True(Play.Until(() => Play.Find("UI_Siege/_LabelSiegeName") != null && Text("UI_Siege/_LabelSiegeName") == "Dragon Siege"), "the boss arrives");
        SiegeData siege = CsharpSingleton<SiegeData>.Instance;
        System.TimeSpan offset = DateTimeHelper.Now - System.DateTime.Now;
        int left = siege.SiegeLeftTimes, resets = siege.SigegeresetNum;
        try
        {
            server::Program.Push("msgNotifySyncTime", "{\"cursec\":" + new System.DateTimeOffset(System.DateTime.Today.AddHours(20).AddMinutes(10)).ToUnixTimeSeconds() + "}");
            Assert.True(Play.Until(() => DateTimeHelper.Now.Hour == 20 && DateTimeHelper.Now.Minute == 10), "the boss's hours");
            siege.SiegeLeftTimes = 0; // the day's tries used
            Play.Run("call UI_Siege OnBtnFight");
            Assert.Equal("Reset the tries for 50 diamonds?", Text("SceneCommon/m_MessageBoxYesNo/m_Label"));
            Play.Run("call SceneCommon/m_MessageBoxYesNo OnButtonYes");
            Assert.True(Play.Until(() => siege.SiegeLeftTimes == 3 && Text("UI_Siege/_LabelLeftTimes") == "3"), "the reset's three tries");
            Assert.Equal(1, (int)siege.SigegeresetNum);
            siege.SiegeLeftTimes = 0;
            Play.Run("call UI_Siege OnBtnFight");
            Assert.Equal("Reset the tries for 500 diamonds?", Text("SceneCommon/m_MessageBoxYesNo/m_Label"));
            Play.Run("call SceneCommon/m_MessageBoxYesNo OnButtonYes");
            Assert.True(Play.Until(() => Play.Find("SceneCommon/m_MessageBoxPurchase") != null && Text("SceneCommon/m_MessageBoxPurchase/_LabelText") == "Not enough diamonds. Top up now?"), "300 diamonds are not enough");
            Play.Run("wait 1");
            Assert.Equal((0, 1), ((int)siege.SiegeLeftTimes, (int)siege.SigegeresetNum));
            server::Program.Push("msgClearDayDataNotify", "{}");
            Assert.True(Play.Until(() => siege.SiegeLeftTimes == 3 && Text("UI_Siege/_LabelLeftTimes") == "3"), "the day's reset refills the tries");
        }
        finally
        {
            DateTimeHelper.Now = System.DateTime.Now + offset; // the clock the other tests run on
            siege.SiegeLeftTimes = left;
            siege.SigegeresetNum = resets;
        }
        Play.Run("call SceneCommon/m_MessageBoxPurchase OnBtnNo", "call UI_Siege OnBtnClose", "wait 1", "call UI_SiegeCOC OnBtnClose", "wait 1");
        Assert.Null(Play.Find("UI_SiegeCOC"));
    }
}
