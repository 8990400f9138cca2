/// <summary>
/// None is 0; real qualities run from 1 to 5.
/// </summary>
public enum enumEquipQuality
{
	None=0,             //无效
	QualityWhite = 1,   //白
	QualityGreen = 2,   //绿
	QualityBlue = 3,    //蓝
	QualityPurple = 4,  //紫
	QualityOrange = 5,  //橙
}
