/*
 * Builds a hero from either of two server messages, both ending in Init, which copies level,
 * experience, skill levels, jewels and relics. Every per-job property calls DataLoad.GetJob with
 * Profession on each read, so changing Profession changes all of them at once. The five attribute
 * floats and heroAttribute start empty and are reset by Cleanup. Clone copies the lists and
 * dictionary into new containers and replaces heroAttribute with the result of its Clone.
 */
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;
using clientmsg;

/// <summary>
/// One hero: a master (Index is the negative ProIndex of its job) or a retinue card (Index is its
/// bag index). What the job table holds is read through Job, which follows Profession.
/// </summary>
public class CHero
{
    public int Index;
    public int Profession;
    public int Level;
    public int Exp;
    public int Power;
    public float Strength;
    public float Intellect;
    public float Sprit;
    public float Stamina;
    public float Agility;
    public HeroAttribute heroAttribute = new HeroAttribute();
    public Dictionary<int, ObscuredInt> SkillDict = new Dictionary<int, ObscuredInt>();
    public List<int> ListEquipSkillId = new List<int>();
    public List<int> ListAmuletSkillId = new List<int>();
    public List<JewelInfo> m_lstJewelInfo = new List<JewelInfo>();
    public List<RelicInfo> m_lstAmuletInfo = new List<RelicInfo>();

    public CHero()
    {
    }

    public CHero(CharProInfo info)
    {
        Profession = (int)info.pro;
        // ProIndex reads Job, so Profession has to be set first; ProIndex 3 gives an Index of -3.
        Index = -ProIndex;
        Init((int)info.level, (int)info.pro_exp, info.skillinfo, info.jewel_info, info.relic_info);
    }

    public CHero(CharCardInfo info)
    {
        Index = (int)info.index;
        Profession = (int)info.id;
        Init((int)info.level, (int)info.pro_exp, info.skillinfo, info.jewel_info, info.relic_info);
    }

    void Init(int level, int exp, List<SkillInfo> skills, List<JewelInfo> jewels, List<RelicInfo> relics)
    {
        Level = level;
        Exp = exp;
        foreach (SkillInfo skill in skills)
            SkillDict[(int)skill.skillid] = (int)skill.level;
        // These append rather than replace; Init runs only from the constructors, once per object.
        m_lstJewelInfo.AddRange(jewels);
        m_lstAmuletInfo.AddRange(relics);
    }

    /// <summary>
    /// Looked up on every read, not cached, and each property below reads it again.
    /// </summary>
    public Job Job { get { return CsharpSingleton<DataLoad>.Instance.GetJob(Profession); } }
    // The server knows a master by its job id, and a retinue by its index.
    public int ServerIndex { get { return Index < 0 ? Profession : Index; } }
    public int Type { get { return Job.Type; } }
    public int ProIndex { get { return Job.ProIndex; } }
    public int Star { get { return Job.Star; } }
    public int Position { get { return Job.Position; } }
    public string Name { get { return Job.Name; } }
    public string Description { get { return Job.Description; } }
    public string Head { get { return Job.Head; } }
    public string Model { get { return Job.Model; } }
    public string UltraDrawing { get { return Job.UltraDrawing; } }
    public JobLocationType JobLoaction { get { return Job.JobLoaction; } }
    public bool IsBaseJob { get { return Job.IsBaseJob; } }
    public bool CanStarLv { get { return Job.CanStarLv; } }
    public int DecomposeID { get { return Job.DecomposeID; } }
    public int DecomposeNum { get { return Job.DecomposeNum; } }
    public int StarCard { get { return Job.StarCard; } }
    public int StarCardNum { get { return Job.StarCardNum; } }
    public int StarItem { get { return Job.StarItem; } }
    public int StarItemNum { get { return Job.StarItemNum; } }
    public int StarMoney { get { return Job.StarMoney; } }
    public int StarTarget { get { return Job.StarTarget; } }
    public int UltraSkill { get { return Job.UltraSkill; } }
    public int TalentID1 { get { return Job.TalentID1; } }
    public int TalentID2 { get { return Job.TalentID2; } }
    public int TalentID3 { get { return Job.TalentID3; } }
    public int TalentID4 { get { return Job.TalentID4; } }
    public int AttackPower { get { return Job.AttackPower; } }
    public int LivePower { get { return Job.LivePower; } }
    public int HealPower { get { return Job.HealPower; } }

    // Clears what ParseAttribute adds up, so that a hero can be parsed again.
    public void Cleanup()
    {
        Strength = Intellect = Sprit = Stamina = Agility = 0;
        heroAttribute = new HeroAttribute();
    }

    public CHero Clone()
    {
        // MemberwiseClone shares every reference field, so each one is replaced below; the new
        // lists still hold the same entries.
        CHero hero = (CHero)MemberwiseClone();
        hero.heroAttribute = (HeroAttribute)heroAttribute.Clone();
        hero.SkillDict = new Dictionary<int, ObscuredInt>(SkillDict);
        hero.ListEquipSkillId = new List<int>(ListEquipSkillId);
        hero.ListAmuletSkillId = new List<int>(ListAmuletSkillId);
        hero.m_lstJewelInfo = new List<JewelInfo>(m_lstJewelInfo);
        hero.m_lstAmuletInfo = new List<RelicInfo>(m_lstAmuletInfo);
        return hero;
    }
}
