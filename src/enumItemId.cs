/// <summary>
/// Fixed item ids, which are not in numeric order; keep each value unique when adding.
/// </summary>
public static class enumItemID
{
	/// <summary>
	/// 金币
	/// </summary>
	public const int Gold = 1;
	/// <summary>
	/// 钻石
	/// </summary>
	public const int Diamond = 2;
	/// <summary>
	/// 竞技场荣誉
	/// </summary>
	public const int ArenaHornor = 3;
	/// <summary>
	/// 工会荣誉
	/// </summary>
	public const int GuildHornor = 4;
	/// <summary>
	/// 主角经验
	/// </summary>
	public const int EXP = 5;
	/// <summary>
	/// 攻城战征服度
	/// </summary>
	public const int CocConqure = 7;
	/// <summary>
	/// 战力
	/// </summary>
	public const int DKP = 6;
	/// <summary>
	/// 扫荡券（扣除游戏币、钻）
	/// </summary>
	public const int SwipeTicket = 11;
	/// <summary>
	/// 小经验药水
	/// </summary>
	public const int SmallExpWater = 15;
	/// <summary>
	/// 中经验药水
	/// </summary>
	public const int MiddleExpWater = 16;
	/// <summary>
	/// 大经验药水
	/// </summary>
	public const int BigExpWater = 17;
	/// <summary>
	/// 圣经验药水
	/// </summary>
	public const int SacredExpWater = 18;

	/// <summary>
	// 力量水晶
	/// </summary>
	public const int StrengthCrystal = 20;
	/// <summary>
	// 力量水晶碎片
	/// </summary>
	public const int StrengthCrystalFragments = 21;
	/// <summary>
	// 完美宝石
	/// </summary>
	public const int PerfectStone = 51;
	/// <summary>
	// 完美宝石碎片
	/// </summary>
	public const int PerfectStoneFragment = 50;	
	// 头盔强化石
	/// </summary>
	public const int HelmetFm = 23;
	/// <summary>
	/// Equipment strengthen stones take 23 to 30, one id per equipment slot.
	/// </summary>
	public const int ShoulderFm = 24;
	// 衣服强化石
	/// </summary>
	public const int ArmorFm = 25;
	// 鞋子强化石
	/// </summary>
	public const int ShoesFm = 26;
	// 武器强化石
	/// </summary>
	public const int WeaponFm = 27;
	// 戒指强化石
	/// </summary>
	public const int RingFm = 28;
	// 项链强化石
	/// </summary>
	public const int NicklaceFm = 29;
	// 护符强化石
	/// </summary>
	public const int AmuletFm = 30;
	/// <summary>
	/// 工会宠物食品
	/// </summary>
	public const int GuildPetFood1 = 41;
	/// <summary>
	/// The three pet foods take consecutive ids 41 to 43.
	/// </summary>
	public const int GuildPetFood2 = 42;
	public const int GuildPetFood3 = 43;
    /// <summary>
    /// 羽毛
    /// </summary>
    public const int SoulSavelation = 52;
   /// <summary>
    /// 技能书
    /// </summary>
    public const int TalentScroll = 53;
   /// <summary>
   /// 翅膀
   /// </summary>
    public const int Wing = 54;

	/// <summary>
	/// The gacha tickets use a separate high range starting at 9500.
	/// </summary>
	public const int DiamondGacha10Ticket = 9500;
	public const int DiamondGacha1Ticket = 9501;

	/// <summary>
	/// 英灵碎片
	/// </summary>
	public const int HerosOmnipotentFragment = 20071;
	/// <summary>
	/// 治疗
	/// </summary>
	public const int CureWater = 59;
	/// <summary>
	/// 能量盾
	/// </summary>
	public const int PerfectShield = 60;
	/// <summary>
	/// 狂怒
	/// </summary>
	public const int EdgePower = 61;
}
