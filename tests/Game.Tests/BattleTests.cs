using System.Linq;
using UnityEngine;
using Xunit;

// Part 5: the battle and its rules (job 14), run in dungeon 1001 as the chapter screen enters it.
public class BattleTests
{
    clientmsg.msgFightEndRes end;

    // The chapter screen's level look-up, its challenge button; then the dungeon scene with both sides in place.
    static void EnterDungeon()
    {
        SceneCommon.Instance.OpenUI(UIFlag.UI_Ectype, new EctypeParam(1001));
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
        Set(hero, AttrType.PhyAtk, 100); Set(hero, AttrType.PhysicalAttack, 0); Set(hero, AttrType.MagAtk, 80); Set(hero, AttrType.MagicAttack, 0);
        Set(hero, AttrType.PhyCritHit, 0); Set(hero, AttrType.Hit, 0);
        Set(foe, AttrType.PhyDef, 0); Set(foe, AttrType.PhysicalDefense, 0); Set(foe, AttrType.Dodge, 0);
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
        // Iron Skin (+50 defence for 2 s) works from the next frames and ends on time
        int def = hero.fightAttribute.GetClampValue(AttrType.PhyDef);
        hero.TriggerBuff(CsharpSingleton<DataLoad>.Instance.GetStatus(900001), 1, 100103, 0, hero);
        Assert.True(Play.Until(() => hero.fightAttribute.GetClampValue(AttrType.PhyDef) == def + 50, 0.5f), "the buff adds its defence");
        Play.Run("wait 1.5");
        Assert.Equal(def + 50, (int)hero.fightAttribute.GetClampValue(AttrType.PhyDef));
        Assert.True(Play.Until(() => hero.fightAttribute.GetClampValue(AttrType.PhyDef) == def, 1), "the buff expires");
        FightToTheSettlementAndReturn();
    }
}
