/// <summary>
/// Members are numbered from 0 in written order.
/// </summary>
public enum EnumIconDerection
{
	/// <summary>
	/// 全方向
	/// </summary>
	None,

	/// <summary>
	/// 服务器向上
	/// </summary>
	Up,

	/// <summary>
	/// 服务器向下
	/// </summary>
	Down,
}
