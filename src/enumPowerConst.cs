// Power weights. The attribute ones are the attributes' own power ratios, so that the growth power
// matches ParsePower; the skill ones come from the global table.
public static class enumPowerConst
{
    public static float Health { get { return HeroAttribute.GetPowerRatio(AttrType.MaxHp); } }
    public static float PhysicalAttack { get { return HeroAttribute.GetPowerRatio(AttrType.PhyAtk); } }
    public static float PhysicalDefend { get { return HeroAttribute.GetPowerRatio(AttrType.PhyDef); } }
    public static float MagicAttack { get { return HeroAttribute.GetPowerRatio(AttrType.MagAtk); } }
    public static float MagicDefend { get { return HeroAttribute.GetPowerRatio(AttrType.MagDef); } }
    public static float PhysicalCrit { get { return HeroAttribute.GetPowerRatio(AttrType.PhyCritHit); } }
    public static float MagicCrit { get { return HeroAttribute.GetPowerRatio(AttrType.MagCritHit); } }
    public static float EnergyRecover { get { return HeroAttribute.GetPowerRatio(AttrType.AtkAddMp); } }
    public static float SkillScale { get { return CsharpSingleton<DataLoad>.Instance.enumNumber("SkillScale"); } }
    public static float SkillLevel { get { return CsharpSingleton<DataLoad>.Instance.enumNumber("SkillLevel"); } }
}
