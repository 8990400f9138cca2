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
}
