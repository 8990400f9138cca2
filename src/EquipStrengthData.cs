/// <summary>
/// Holds one strengthen level's item, crystal and gold costs, its level and star limits, and nine
/// base attribute values. GetAttrValue maps an AttrType number to the matching field using the same
/// nine cases as EquipData.GetBaseAttrValue, and any other number gives 0.
/// </summary>
public class EquipStrengthData
{
    public int StrengthLv;
    public int ItemID;
    public int CrystalNums;
    public int StrengthGold;
    public int PhyAtk;
    public int MagAtk;
    public int PhyDef;
    public int MagDef;
    public int Hit;
    public int Dodge;
    public int MaxHp;
    public int PhyCritHit;
    public int MagCritHit;
    public int LvLimit;
    public int StarLimit;

    public int GetAttrValue(int attrType)
    {
        switch ((AttrType)attrType)
        {
            case AttrType.PhyAtk: return PhyAtk;
            case AttrType.MagAtk: return MagAtk;
            case AttrType.PhyDef: return PhyDef;
            case AttrType.MagDef: return MagDef;
            case AttrType.Hit: return Hit;
            case AttrType.Dodge: return Dodge;
            case AttrType.MaxHp: return MaxHp;
            case AttrType.PhyCritHit: return PhyCritHit;
            case AttrType.MagCritHit: return MagCritHit;
        }
        return 0;
    }
}
