/// <summary>
/// Item category codes with gaps at 6 to 9, 18 to 20, 22, 25, 27 and 30. Declaration order is not
/// numeric: 29 is declared before 28.
/// </summary>
public enum ItemType
{

	All = 0,
	Money = 1,
	Diamond = 2,
	Honor = 3,
	Guild = 4,
    //这是英雄专属经验
	MasterExp = 5,

	// 10特殊物品
	AutoSell = 10,
	Other = 11,
	//12装备   装备显示状态 1镶嵌 2穿戴
	Equip = 12,
	HeroFragment = 13,
	Food = 14,
	Exp = 15,
	Hero = 16,
	Fragment = 17,
	ActionItem = 21,
	BoxTreasure = 23,
	HeadFrame = 24,
	Diamond10Gacha = 26,
	Diamond1Gacha = 29,
	GodHeroFragment = 28,
    ProduceActionPackage = 31,
    COCActionPackage = 32,
	Jewel = 33,
	Amulet = 34,
    JewelWash = 35,
    SingleGainUse = 36,
    ChangeName = 37,
}
