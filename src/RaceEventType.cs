/// <summary>
/// Values are matched by number.
/// </summary>
public enum RaceEventType
{
	None = 0,
	Flew = 1, //修理动画
	SubSpeed = 2, //减速
	AddSpeed = 3, //加速
	Rush = 4, //冲刺动画
	Cute = 5, //撒娇
	AvoidFlew = 6, //修理（避免掉队）动画
    Lightning = 7, //雷电陷阱（暂停移动、播放雷击动画）
	Eat = 8, //吃饭
}
