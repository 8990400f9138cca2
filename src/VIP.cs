/*
 * Holds one VIP level's settings as plain public fields: numeric limits and refresh counts,
 * boolean feature switches, title texts, a FreeDrop package and three lists of VipDrop pairs. It
 * has no behavior of its own. The lists start empty, so a reader can iterate them without a null
 * check even when nothing was added.
 */
using System.Collections.Generic;

public class VIP
{
    public int VipLevel;
    public int AddupPaid;
    public int GoldFrequency;
    public int MoneyNumber;
    public int PurchaseFrequency;
    public int PhysicalNumber;
    public int ShopRefresh;
    public int BattleRefresh;
    public int EliteRefresh;
    public string m_SuperVipTittlename;
    public string m_SuperVipName;
    public int ISShow;
    public int IsSuperEnchant;
    public int TowerGoldRatio;
    public int TowerRefresh;
    public int IsTowerExtra;
    public int SiegeRefresh;
    public int GuildPetNum;
    public bool IsHideShop;
    public bool IsUseSpeaker;
    public bool IsDoubleSpeed;
    public bool IsWorldMessage;
    public int DoubleDay;
    public string PrivilegeText;
    public VipPackageAward FreeDrop;
    public int m_HeroAwardID;
    public List<int> listPriceDrop = new List<int>();
    public List<VipDrop> m_lstEliteCost = new List<VipDrop>();
    public List<VipDrop> m_lstSpotRole = new List<VipDrop>();
    public List<VipDrop> m_lstSiegeCost = new List<VipDrop>();
}
