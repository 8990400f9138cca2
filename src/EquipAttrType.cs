// Equipment attribute ids that stand for a physical and a magic attribute at once (the AttrType numbers).
public enum EquipAttrType
{
    Attack = 15,
    Defense = 16,
    PhysicalCritical = 39,
}
