/// <summary>
/// Members are numbered from 0 in written order.
/// </summary>
public enum enumArray
{
	/// <summary>
	/// 无阵型
	/// </summary>
	NoneArray,
	MainArray,
	/// <summary>
	/// 竞技场、攻城战
	/// </summary>
	PVPFiveArray,
}
