/// <summary>
/// None is 0; the hero types run from 1 to 4.
/// </summary>
public enum enumHeroType
{
	None=0,             //无效
	Cure = 1,           //治疗师
	Magic = 2,          //法师
	Defend = 3,         //守护骑士 
	Physical = 4,		//物理
}
