/*
 * Holds one monster row as DataLoad.ReadMonster fills it: identity, presentation, base stats and
 * their Add companions, drops, and skills.
 */
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;

public class Monster
{
    /// <summary>
    /// 空用的怪物数据
    /// </summary>
    public static Monster EmptyObject = new Monster();

    public int monsterID;
    public int attackCd;
    public float attackDist;
    public string name;
    public string describe;
    public string monsterTitle;
    public bool isBoss;
    public BossType bossType;
    public JobLocationType jobLocationType;
    public float beHitRatio;

    public bool isMonsterModel;
    public string model;
    public float scale;
    public float mass;
    public string headIcon;
    public string bornEffect;
    public string dieEffect;
    public string auraEffect;
    /// <summary>
    /// This is created for each instance, so ReadMonster can write skill levels straight into it.
    /// It maps a skill id to its level, and the level is held as an ObscuredInt.
    /// </summary>
    public Dictionary<int, ObscuredInt> dicSkill = new Dictionary<int, ObscuredInt>();

    public int hp;
    public int phyAtk;
    public int phyDef;       // 物理防御
    public int magAtk;
    public int magDef;
    public int phyCritHit;
    public int magCritHit;
    public int hit;
    public int dodge;
    public int antiPhyCritHit;
    public int antiMagCritHit;

    public int hpAdd;
    public int phyAtkAdd;
    public int phyDefAdd;
    public int magAtkAdd;
    public int magDefAdd;
    public int phyCritHitAdd;
    public int magCritHitAdd;

    public int dropItem;
    public float dropItemPro;

    /// <summary>
    /// This is filled from the CommonSkill column, separately from the seven slots in dicSkill.
    /// </summary>
    public ObscuredInt startSkillId;
}
