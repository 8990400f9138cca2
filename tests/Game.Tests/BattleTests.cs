extern alias server;
using System.Linq;
using UnityEngine;
using Xunit;

// The battle and its rules, run in dungeon 1001 as the world map's chapter enters it.
public class BattleTests
{
    clientmsg.msgFightEndRes end;

    // From the city the world map, a level of its chapter (1001 first, 1002 next), its look-up's challenge button; then the dungeon scene
    // with both sides in place.
    static void EnterDungeon(int level = 0)
    {
        Play.Tap("zhucheng_fuben");
        Assert.True(Play.Until(() => Play.Find("UI_WorldMapControl/_mapEctype/_ListLevelIcons[" + level + "]") != null, 30), "the world map opens");
        Play.Run("wait 1", "call UI_WorldMapControl/_mapEctype/_ListLevelIcons[" + level + "] OnBtnLevelMap");
        Assert.True(Play.Until(() => Play.Find("UI_Ectype/m_Lookup") != null), "the level look-up opens");
        Play.Run("wait 1", "call UI_Ectype/m_Lookup OnBtnChallenge");
        Assert.True(Play.Until(() => Side(true) != null && Side(false) != null, 30), "the dungeon scene puts up both sides");
    }

    static PSBattleRole Side(bool human) => Object.FindObjectsOfType<PSBattleRole>().FirstOrDefault(r => r.Valid() && r.maxHp > 0 && r.fightAttribute.IsHuman() == human);

    // Frames run until one side falls; the client's fight end comes back from the server and the settlement opens; its return button leads to the world map, and that one's to the city.
    void FightToTheSettlementAndReturn()
    {
        end = null;
        MessageHandler<clientmsg.msgFightEndRes>.DelegateProcess h = m => end = m;
        MessageDispatcher.msgFightEndRes += h;
        Assert.True(Play.Until(() => end != null && Play.Find("UI_BattleControl/_BatteSettlementEctype") != null, 300), "the settlement opens");
        MessageDispatcher.msgFightEndRes -= h;
        const string Won = "UI_BattleControl/_BatteSettlementEctype/";
        if (end.win) Assert.True(Play.Find(Won + "_FailIconEquip") == null && Play.Find(Won + "m_LabelTowerMoney") == null && Play.Find(Won + "m_NormalMoney/_LabelMoney") != null, "a won fight's pieces only");
        Play.Run("wait 1", "call UI_BattleControl/_BatteSettlementEctype OnBtnReturn");
        Assert.True(Play.Until(() => Object.FindObjectOfType<UI_WorldMapControl>() != null, 30), "back on the world map");
        Play.Run("wait 1");
        Object.FindObjectOfType<UI_WorldMapControl>().OnReturnBtnClick();
        Assert.True(Play.Until(() => Object.FindObjectOfType<MainCity>() != null, 30), "back in the main city");
        Play.Run("wait 1");
    }

    static void Set(PSBattleRole role, AttrType type, int value) => role.fightAttribute[(int)type].actualValue = value;

    [Fact]
    public void DungeonFightIsWonAndTheResultGoesToTheServer()
    {
        Play.InCity();
        EnterDungeon();
        Assert.All(new[] { "_BatterSettlementArena", "_BatteSettlemenWorldboss", "_BatteSettlemenGuildEctype", "_BattleSettlementWrestle", "_BatteSettlementEncounter",
            "_BattleSettlementChallenge", "_battleChallenge" }, panel => Assert.Null(Play.Find("UI_BattleControl/" + panel))); // only the dungeons' settlement is up
        FightToTheSettlementAndReturn();
        Assert.True(end.win, "the client reported a win");
        Assert.InRange((int)end.rating, 1, 3);
    }

    [Fact]
    public void DamageCritDodgeHealAndABuffFollowTheirRules()
    {
        Play.InCity();
        EnterDungeon();
        PSBattleRole hero = Side(true), foe = Side(false);
        System.Random random = new System.Random(1);
        // the attacker's and defender's fight attributes as the tables leave them, but for these
        Set(hero, AttrType.PhyAtk, 100); Set(hero, AttrType.MagAtk, 80);
        Set(hero, AttrType.PhyCritHit, 0); Set(hero, AttrType.Hit, 0);
        Set(foe, AttrType.PhyDef, 0); Set(foe, AttrType.Dodge, 0);
        // Slash (100% of the attack): zero defence takes all of it; defence takes off its value; damage never falls below 1
        Formula.FormulaInfo hit = Formula.SkillDamage(random, 100101, 1, hero, foe, 1f, false, 1f, 0);
        Assert.Equal((100, false, false), (hit.value, hit.isMiss, hit.isNormalCrit));
        Set(foe, AttrType.PhyDef, 30);
        Assert.Equal(70, Formula.SkillDamage(random, 100101, 1, hero, foe, 1f, false, 1f, 0).value);
        Set(foe, AttrType.PhyDef, 1000);
        Assert.Equal(1, Formula.SkillDamage(random, 100101, 1, hero, foe, 1f, false, 1f, 0).value);
        // a sure crit multiplies by the crit value (table default 15000 = x1.5, then x2)
        Set(foe, AttrType.PhyDef, 0); Set(hero, AttrType.PhyCritHit, 10000);
        Formula.FormulaInfo crit = Formula.SkillDamage(random, 100101, 1, hero, foe, 1f, false, 1f, 0);
        Assert.Equal((150, true), (crit.value, crit.isNormalCrit));
        Set(hero, AttrType.PhyCritValue, 20000);
        Assert.Equal(200, Formula.SkillDamage(random, 100101, 1, hero, foe, 1f, false, 1f, 0).value);
        // dodge over the hit, up to the cap of MaxDodge: a sure miss, unless the skill ignores misses
        Set(hero, AttrType.PhyCritHit, 0); Set(foe, AttrType.Dodge, 10000); Set(foe, AttrType.MaxDodge, 10000);
        Formula.FormulaInfo miss = Formula.SkillDamage(random, 100101, 1, hero, foe, 1f, false, 1f, 0);
        Assert.Equal((0, true), (miss.value, miss.isMiss));
        Assert.Equal(200, Formula.SkillDamage(random, 100102, 1, hero, foe, 1f, true, 1f, 0).value);
        // Mend heals 100% of the magic attack, raised by the cure ratio, plus the cure value; a dodge does not stop it
        Assert.Equal(80, Formula.SkillDamage(random, 100104, 1, hero, foe, 1f, false, 1f, 0).value);
        Set(hero, AttrType.CureRatio, 5000); Set(hero, AttrType.CureValue, 7);
        Assert.Equal(127, Formula.SkillDamage(random, 100104, 1, hero, foe, 1f, false, 1f, 0).value);
        // lifesteal and the heal on being hit: 1/10000 of the damage plus the flat value, 1000 at 5% plus 10 heals 60
        Set(hero, AttrType.HitAddHpPercent, 500); Set(hero, AttrType.HitAddHpValue, 10);
        Set(hero, AttrType.BeHitAddHpPercent, 500); Set(hero, AttrType.BeHitAddHpValue, 10);
        int hp = hero.curHp;
        hero.HitAddHp(1000);
        Assert.Equal(hp + 60, hero.curHp);
        hero.BeHitAddHp(1000);
        Assert.Equal(hp + 120, hero.curHp);
        Set(hero, AttrType.HitAddHpPercent, 0); Set(hero, AttrType.HitAddHpValue, 0); Set(hero, AttrType.BeHitAddHpPercent, 0); Set(hero, AttrType.BeHitAddHpValue, 0);
        // a foe that reflects half: Mend cast on it sends no healing back to the caster
        hero.curHp = hp - 100;
        Set(foe, AttrType.Refelect, 5000);
        foe.BeSkillDamage(hero, new FightSkill(1, hero, CsharpSingleton<DataLoad>.Instance.GetSkill(100104), 1), 0, 1f, 0);
        Assert.Equal(hp - 100, hero.curHp);
        Set(foe, AttrType.Refelect, 0);
        hero.curHp = hp;
        // Iron Skin (+50 defence for 2 s) works from the next frames and ends on time
        int def = hero.fightAttribute.GetClampValue(AttrType.PhyDef);
        hero.TriggerBuff(CsharpSingleton<DataLoad>.Instance.GetStatus(900001), 1, 100103, 0, hero);
        Assert.True(Play.Until(() => hero.fightAttribute.GetClampValue(AttrType.PhyDef) == def + 50, 0.5f), "the buff adds its defence");
        Play.Run("wait 1.5");
        Assert.Equal(def + 50, (int)hero.fightAttribute.GetClampValue(AttrType.PhyDef));
        Assert.True(Play.Until(() => hero.fightAttribute.GetClampValue(AttrType.PhyDef) == def, 1), "the buff expires");
        // Rebirth (one revive at 50 health, 2 s after the death clip): a killing blow leaves the hero down until then
        hero.TriggerBuff(CsharpSingleton<DataLoad>.Instance.GetStatus(900002), 1, 100103, 0, hero);
        Play.Run("wait 0.2");
        hero.DealDamage(foe, 0, hero.curHp, 0, false, false, false, true);
        Play.Run("wait 1");
        Assert.Equal(0, hero.curHp);
        Assert.True(Play.Until(() => hero.curHp == 50, 3), "the hero revives");
        FightToTheSettlementAndReturn();
    }

    // The arena screen shows the seed's rival; its challenge asks the server, the arena scene builds both sides from the
    // tables and the seed, frames run until the rival's side falls; the result goes to the server, the settlement shows the new
    // rank and its return button leads back to the arena screen, where a fight past the free ones is offered at its price.
    [Fact]
    public void ArenaFightIsWonAndTheSettlementShowsTheNewRank()
    {
        Play.InCity();
        Play.Tap("zhucheng_jingjichang");
        Assert.True(Play.Until(() => Play.Find("UI_Arena/m_ArenaRoot/m_Hero1.m_LabelName") != null && Play.Get<UILabel>("UI_Arena/m_ArenaRoot/m_Hero1.m_LabelName").text == "Rival"), "the rival shows");
        Assert.Equal(("9", "120"), (Play.Get<UILabel>("UI_Arena/m_ArenaRoot/m_LabelRanking").text, Play.Get<UILabel>("UI_Arena/m_ArenaRoot/m_LabelHoner").text));
        Play.Run("call UI_Arena/m_ArenaRoot OnBtnChallenge 0");
        Assert.True(Play.Until(() => Object.FindObjectOfType<PSArenaControl>()?.enabled == true), "the arena scene starts its fight");
        PSArenaCommon arena = CsharpSingleton<PSArenaCommon>.Instance;
        Assert.Equal((2, 2), (arena.listLeftRole.Count, arena.listRightRole.Count));
        bool? won = null;
        Object.FindObjectOfType<PSArenaControl>().On_Over += w => won = w;
        clientmsg.msgPVPFightEndRes res = null;
        MessageHandler<clientmsg.msgPVPFightEndRes>.DelegateProcess h = m => res = m;
        MessageDispatcher.msgPVPFightEndRes += h;
        Assert.True(Play.Until(() => res != null && Play.Get<UILabel>("UI_BattleControl/_BatterSettlementArena/_LabelNewRank")?.text == "5", 60), "the settlement shows the new rank");
        Assert.Null(Play.Find("UI_BattleControl/_BatteSettlementEctype")); // the dungeons' settlement stays hidden
        Assert.Equal("5", Play.Get<UILabel>("UI_BattleControl/_BatterSettlementArena/_LabelHisrtoryMasterRank").text);
        MessageDispatcher.msgPVPFightEndRes -= h;
        Assert.True(won == true && arena.listRightRole.All(r => !r.Valid()) && arena.listLeftRole.Any(r => r.Valid()), "the rival's side fell");
        Play.Run("call UI_BattleControl/_BatterSettlementArena OnBtnReturn");
        Assert.True(Play.Until(() => Play.Find("UI_Arena/m_ArenaRoot") != null, 30), "back on the arena screen");
        // the day's five free fights used up, the next one is offered at the first buy's price
        ArenaData day = CsharpSingleton<ArenaData>.Instance;
        int fights = day.m_FightNum;
        for (int i = fights; i < 5; i++) server::Program.Push("msgPVPFightRequestRes", "{}");
        Assert.True(Play.Until(() => day.m_FightNum == 5));
        Play.Run("call UI_Arena/m_ArenaRoot OnBtnChallenge 0", "wait 0.5");
        Assert.Equal("Buy another fight for 10 diamonds?", Play.Get<UILabel>("SceneCommon/m_MessageBoxYesNo/m_Label").text);
        Play.Run("call SceneCommon/m_MessageBoxYesNo OnButtonNo", "wait 1");
        day.m_FightNum = fights;
    }

    // A special dungeon (a guide row names dungeon 1002): its helper joins the party hidden, comes in half a second into
    // the first group's fight, and leaves the retinue when the dungeon ends.
    [Fact]
    public void SpecialDungeonsHelperComesInAtItsGroupAndLeavesAfter()
    {
        Play.InCity();
        EnterDungeon(1);
        PSBattleRole helper = CsharpSingleton<PSEctypeCommon>.Instance.listLeftRole.FirstOrDefault(r => r != null && r.fightInfo.roleType == RoleType.Helper);
        Assert.NotNull(helper);
        Assert.True(PlayerData.Instance.RetinueList.ContainsKey(1002), "the helper is forged from the job table");
        Assert.True(Play.Until(() => !helper.gameObject.activeSelf, 10), "it waits hidden");
        Assert.True(Play.Until(() => helper.gameObject.activeSelf, 60), "it comes in");
        FightToTheSettlementAndReturn();
        Assert.False(PlayerData.Instance.RetinueList.ContainsKey(1002), "it leaves the retinue");
    }

    // The activity dungeons by chapter, from the city's door and its hub; a level picked from its chapter's difficulties (a locked one shows its level)
    // talks at its fight's start and end, each line waiting for a tap with the fight's clock held; the settlement returns to the list.
    [Fact]
    public void ActivityDungeonTalksAtItsStartAndEndThenReturnsToTheList()
    {
        const string Talk = "UI_BattleControl/m_NPCTalk";
        Play.InCity();
        Play.Tap("huodongfb");
        Play.Run("wait 0.5", "call UI_ChallengeActivityEctype OnBtnActivityEctype");
        Assert.True(Play.Until(() => Play.Get<UILabel>("UI_ActivityEctype/m_LabelMiddle")?.text == "The king's gold lies behind the vault gate"), "the list");
        Assert.True(Play.Find("UI_ActivityEctype/m_Difficulty") == null && Play.Find("UI_ActivityEctype/m_RandomBossTime") == null, "no difficulties nor boss clock before a pick");
        Play.Run("call UI_ActivityEctype OnBtnMiddle", "wait 0.5");
        Assert.Equal("Unlocks at level 15", Play.Get<UILabel>("UI_ActivityEctype/m_Difficulty/m_UnlockList[1]").text); // the second, locked at the role's 12
        Play.Run("call UI_ActivityEctype/m_Difficulty OnBtnDifficulty 0");
        Assert.True(Play.Until(() => Play.Get<UILabel>("UI_Ectype/m_Lookup/_LevelName")?.text == "Vault Gate"), "the first difficulty's look-up");
        Play.Run("wait 1", "call UI_Ectype/m_Lookup OnBtnChallenge");
        Assert.True(Play.Until(() => Play.Find(Talk + "/m_Right.m_LabelContent") != null && Play.Get<UILabel>(Talk + "/m_Right.m_LabelContent").text == "Thieves! Guard the gold!", 30), "the start's talk");
        Play.Run("wait 2");
        Assert.True(Side(false) != null && CsharpSingleton<PSEctypeCommon>.Instance.listRightRole.All(r => r.curHp == r.maxHp), "no fight before the tap");
        Play.Run("call " + Talk + " OnTalkClick");
        Assert.True(Play.Until(() => Play.Find(Talk + "/m_Left.m_LabelContent") != null && Play.Get<UILabel>(Talk + "/m_Left.m_LabelContent").text == "The vault is open.", 300), "the end's talk");
        string clock = Play.Get<UILabel>("UI_BattleControl/_BatterTimer/_labelCommonTime").text;
        Play.Run("wait 2");
        Assert.Equal(clock, Play.Get<UILabel>("UI_BattleControl/_BatterTimer/_labelCommonTime").text); // the talk pauses the fight's clock
        Play.Run("call " + Talk + " OnTalkClick");
        Assert.True(Play.Until(() => Play.Find("UI_BattleControl/_BatteSettlementEctype") != null, 30), "the settlement");
        Play.Run("wait 1", "call UI_BattleControl/_BatteSettlementEctype OnBtnReturn");
        Assert.True(Play.Until(() => Play.Find("UI_ActivityEctype") != null, 30), "back on the list");
        Play.Run("wait 1");
    }

    // The pet race from the city's entrance and the day's five pets from the seed: before race hours (the server's clock
    // at 8) a pet of the entry page is bet on; at noon (race hours) watching loads the race scene, the pets run their table events
    // until all are home, and the result shows the rank of the pet bet on; closing it leads back to the pets' screen.
    [Fact]
    public void PetRaceRunsUntilEveryPetIsHomeAndShowsTheBetsRank()
    {
        Play.InCity();
        System.TimeSpan offset = DateTimeHelper.Now - System.DateTime.Now;
        Assert.True(server::Program.Push("msgNotifySyncTime", "{\"cursec\":" + new System.DateTimeOffset(System.DateTime.Today.AddHours(8)).ToUnixTimeSeconds() + "}"));
        try
        {
            Assert.True(Play.Until(() => DateTimeHelper.Now.Hour == 8 && DateTimeHelper.Now.Minute == 0), "before race hours");
            Play.Run("call MainCity OnBtnPetRace");
            const string Enter = "UI_Handbookinger/m_HandbookingerEnter";
            Assert.True(Play.Until(() => HandbookingerData.Instance.todayData.dicRacePet.Count == 5 && Play.Find("UI_Handbookinger") != null), "the day's pets arrive");
            Play.Run("call UI_Handbookinger WatchPlayer");
            Assert.Equal("Bob", Play.Get<UILabel>(Enter + "/m_LabelTittle").text); // the entry page's first by rank
            Assert.Equal(("30%", "20"), (Play.Get<UILabel>(Enter + "/m_LabelRate").text, Play.Get<UILabel>(Enter + "/m_LabelAward").text)); // its odds and award
            // the fourth by rank is Dee's, race index 5
            Play.Run("click " + Enter + "/m_lstIcon[3]", "call " + Enter + " BtnChoosePetDown", "call UI_Handbookinger/m_HandbookingerPetLookUp BtnDownYes");
            Assert.True(Play.Until(() => HandbookingerData.Instance.todayData.betMineIndex == 5), "the bet");
            Play.Run("call UI_Handbookinger Close", "wait 1");
            Assert.True(server::Program.Push("msgNotifySyncTime", "{\"cursec\":" + new System.DateTimeOffset(System.DateTime.Today.AddHours(12)).ToUnixTimeSeconds() + "}"));
            Assert.True(Play.Until(() => DateTimeHelper.Now.Hour == 12 && DateTimeHelper.Now.Minute == 0), "the server's clock");
            Play.Run("call MainCity OnBtnPetRace");
            Assert.True(Play.Until(() => HandbookingerData.Instance.todayData.dicRacePet.Count == 5 && Play.Find("UI_Handbookinger") != null), "the day's pets arrive");
            Assert.NotNull(Play.Find("UI_Pet")); // opened in the same frame, under the race
            Play.Run("call UI_Handbookinger WatchRace");
            Assert.True(Play.Until(() => Object.FindObjectOfType<PSRaceControl>() != null, 30), "the race scene opens");
            Assert.Equal(5, PSRaceCommon.Instance.listRacePet.Count);
            Assert.True(Play.Until(() => Object.FindObjectOfType<PSRaceControl>().state == PSRaceControl.State.End, 30), "every pet is home");
            Assert.Equal("Bob's Sheep", Play.Get<UILabel>("PSRaceUIControl/_lblPetName(Clone)").text);
            Assert.Equal("2", Play.Get<UILabel>("PSRaceUIControl/_HandbookingerResult/m_LabelChoosePetRankNum").text);
            Play.Run("call PSRaceUIControl OnClose");
            Assert.True(Play.Until(() => Play.Find("UI_Pet") != null && Object.FindObjectOfType<PSRaceControl>() == null, 30), "back on the pets' screen");
        }
        finally
        {
            DateTimeHelper.Now = System.DateTime.Now + offset; // the clock the other tests run on
        }
    }

    // The target rule, through the trigger that the roles call: a one-foe skill takes a passed-on foe first, else the front foe
    // (by seat) of the group being fought; a dead foe is skipped; with none of that group left it hits nobody.
    [Fact]
    public void ASkillTakesThePassedOnFoeElseTheFrontOneAndSkipsTheDead()
    {
        Play.InCity();
        EnterDungeon();
        PSEctypeCommon ectype = CsharpSingleton<PSEctypeCommon>.Instance;
        PSBattleRole knight = ectype.listLeftRole.First(r => r.fightInfo.roleType == RoleType.Leader);
        // the party's own blows take 1 while the test casts, so that only its casts fell anyone
        AttrType[] attacks = { AttrType.PhyAtk, AttrType.MagAtk };
        var saved = ectype.listLeftRole.SelectMany(r => attacks.Select(a => (r, a, (int)r.fightAttribute[(int)a].actualValue))).ToList();
        foreach (var (role, attack, _) in saved) Set(role, attack, 0);
        Assert.True(Play.Until(() => ectype.groupId == 1, 20), "the first group is fought");
        var foes = ectype.listRightRole.Where(r => r.groupId == 1).OrderBy(r => r.fightInfo.seq).ToList();
        Assert.Equal(2, foes.Count);
        Set(knight, AttrType.MagAtk, 10000000); Set(knight, AttrType.MagHit, 100000);
        // Fire Bolt (one foe, the front one), which the knight does not own, so no cooldown stands between the casts
        knight.TriggerSkill(100201, 1, new[] { foes[1] });
        Assert.True(Play.Until(() => !foes[1].Valid(), 3), "the passed-on foe is hit first");
        Assert.True(foes[0].Valid());
        knight.TriggerSkill(100201, 1, new[] { foes[1] });
        Assert.True(Play.Until(() => !foes[0].Valid(), 3), "the dead one is skipped for the front foe");
        int hp = ectype.listRightRole.Sum(r => r.curHp);
        knight.TriggerSkill(100201, 1, null);
        Play.Run("wait 0.5");
        Assert.Equal(hp, ectype.listRightRole.Sum(r => r.curHp));
        foreach (var (role, attack, value) in saved) Set(role, attack, value);
        FightToTheSettlementAndReturn();
    }
}
