/// <summary>
/// Values are matched by number.
/// </summary>
public enum VersionType
{
	//最初的测试版本
	Inner231 = 0,
	//苹果包
	BelrenixAppstore = 1,
	//安卓包
	BelrenixAndroid = 2,
	//英文苹果包
	RenrenorEnglish = 3,
}
