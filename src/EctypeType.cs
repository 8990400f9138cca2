/// <summary>
/// Value 8 is unused; GetRoleIndex treats Arena, Wrestle and Raid apart from the others.
/// </summary>
public enum EctypeType
{
    Normal = 0, //普通副本
    Hard = 1, //困难副本
    Guild = 2, //公会副本
    Tower = 3, //爬塔
    Siege = 4, //攻城
    Activity = 5, //活动副本
    Arena = 6, //竞技场
    RandomBoss = 7, //随机Boss
	Raid = 9, //扫荡
	Wrestle = 10, //摔角
	Encounter = 11, //轮转
	Challenge = 12, //挑战副本
	Tonden = 13,
	Pass = 14,
	None = -1,
}
