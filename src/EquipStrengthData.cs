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
}
