/*
 * Summoned unit row: model, scale, mass, level, duration, inherit factor, attack cooldown and
 * range, effects, base stats, a start skill and dicSkill mapping ints to ints.
 */
using System.Collections.Generic;

public class Summon
{
    public int id;
    public string model;
    public float scale;
    public int mass;
    public int level;
    public float duration;
    public float inherit;
    public int attackCd;
    public float attackRange;
    public JobLocationType jobLocationType;
    public string bornEffect;
    public string dieEffect;
    public int maxHp;
    public int phyAtk;
    public int phyDef;
    public int magAtk;
    public int magDef;
    public int phyCritHit;
    public int magCritHit;
    public int startSkillId;
    public Dictionary<int, int> dicSkill = new Dictionary<int, int>();
}
