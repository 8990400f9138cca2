/*
 * Holds one equipment item's requirements, base attributes, five extra attribute slots, attached
 * skills and recommended professions, with links to its set and enchant data. GetBaseAttrValue
 * maps an AttrType number to one of the nine base fields, and GetExtraAttrValue sums the matching
 * extra slots; both give 0 for a type they do not hold.
 */
using System.Collections.Generic;

public class EquipData
{
    public int ItemId;
    public int EquipType;
    public int isRecommend;
    public int LevelNeed;
    public int PorfessionalNeed;
    public int PhyAtk;
    public int MagAtk;
    public int PhyDef;
    public int MagDef;
    public int Hit;
    public int Dodge;
    public int MaxHp;
    public int PhyCritHit;
    public int MagCritHit;
    public int EquipTypeLv;
    public int ExtraPower;
    public int Attr1;
    public int AttrValue1;
    public int Attr2;
    public int AttrValue2;
    public int Attr3;
    public int AttrValue3;
    public int Attr4;
    public int AttrValue4;
    public int Attr5;
    public int AttrValue5;
    public string Model;
    public List<int> ListAttachSkillId = new List<int>();
    public List<int> ListProRecommend = new List<int>();
    public EquipSetData SetAttr;
    public EquipEnchantData EnchantAttr;

    public bool IsHaveProrecommend
    {
        get { return ListProRecommend.Count > 0; }
    }

    public int GetBaseAttrValue(int attrType)
    {
        // Only these nine types have base fields; any other number, including one outside
        // AttrType, falls through to 0.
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

    // The sum of the extra attributes Attr1 to Attr5 of this type.
    public int GetExtraAttrValue(int attrType)
    {
        int value = 0;
        // Slots may repeat a type: if Attr1 and Attr4 are both 15 with values 30 and 20, the
        // result for 15 is 50.
        value += Attr1 == attrType ? AttrValue1 : 0;
        value += Attr2 == attrType ? AttrValue2 : 0;
        value += Attr3 == attrType ? AttrValue3 : 0;
        value += Attr4 == attrType ? AttrValue4 : 0;
        value += Attr5 == attrType ? AttrValue5 : 0;
        return value;
    }
}
