/// <summary>
/// Record of one job table row: identity, star-up costs, decompose output, model and art names,
/// timing and range, base and growth values for five stats, skill and talent ids, and power
/// ratings. A static helper builds the sprite name for a job location by appending the location's
/// integer value to a fixed prefix, so renumbering JobLocationType changes which sprite is
/// requested and each value needs a sprite of that name.
/// </summary>
public class Job
{
    public int Profession;
    public int Type;
    public int ProIndex;
    public int SoulNum;
    public int DecomposeID;
    public int DecomposeNum;
    public bool IsBaseJob;
    public int Star;
    public bool CanStarLv;
    public int StarCard;
    public int StarCardNum;
    public int StarItem;
    public int StarItemNum;
    public int StarMoney;
    public int StarTarget;
    public int TransPosition;
    public int Position;
    public float AttackRange;
    public string Name;
    public string Description;
    public string JobDescription;
    public string Model;
    public string UltraDrawing;
    public int StartTime;
    public int AttackCD;
    public float Scale;
    public int Walk;
    public string BattleHead;
    public string Head;
    public int Mass;
    public int TalentSkillCd1;
    public int TalentSkillCd2;
    public int TalentSkillCd3;
    public JobLocationType JobLoaction;
    public float BaseStr;
    public float BaseInt;
    public float BaseSpt;
    public float BaseCon;
    public float BaseAgt;
    public int BaseMana;
    public int BeHitMana;
    public int PhyCritHit;
    public int MagCritHit;
    public float GrowStr;
    public float GrowInt;
    public float GrowSpt;
    public float GrowCon;
    public float GrowAgt;
    public int AttackSkill;
    public int UltraSkill;
    public int TalentID1;
    public int TalentID2;
    public int TalentID3;
    public int TalentID4;
    public int BornSkill;
    public int AttackPower;
    public int LivePower;
    public int HealPower;

    // The sprite of a job location: JobLogo0 for All to JobLogo4 for Cure.
    public static string JobLogo(JobLocationType type)
    {
        return "JobLogo" + (int)type;
    }
}
