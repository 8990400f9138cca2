// Power weights. The attribute ones are the attributes' own power ratios, so that the growth power
// matches ParsePower; the skill ones come from the global table.
public static class enumPowerConst
{
    public static float Health { get { return HeroAttribute.GetPowerRatio(AttrType.MaxHealth); } }
    public static float PhysicalAttack { get { return HeroAttribute.GetPowerRatio(AttrType.PhysicalAttack); } }
    public static float PhysicalDefend { get { return HeroAttribute.GetPowerRatio(AttrType.PhysicalDefense); } }
    public static float MagicAttack { get { return HeroAttribute.GetPowerRatio(AttrType.MagicAttack); } }
    public static float MagicDefend { get { return HeroAttribute.GetPowerRatio(AttrType.MagicDefense); } }
    public static float PhysicalCrit { get { return HeroAttribute.GetPowerRatio(AttrType.PhyCritHit); } }
    public static float MagicCrit { get { return HeroAttribute.GetPowerRatio(AttrType.MagCritHit); } }
    public static float EnergyRecover { get { return HeroAttribute.GetPowerRatio(AttrType.EngeryRecover); } }
    public static float SkillScale { get { return CsharpSingleton<DataLoad>.Instance.enumNumber("SkillScale"); } }
    public static float SkillLevel { get { return CsharpSingleton<DataLoad>.Instance.enumNumber("SkillLevel"); } }
}
