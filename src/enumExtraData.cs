/// <summary>
/// Keys for extra data values; they are plain ints rather than an enum, so the compiler does not
/// catch duplicate keys.
/// </summary>
static class enumExtraData
{
	public const int Guide = 1;
	/// <summary>
	/// 中继引导
	/// </summary>
	public const int RelayGuide = 2;
	public const int SkipGuide = 3;
	public const int InnerVersion = 4;
	/// <summary>
	/// 开放Vip新活动
	/// </summary>
	public const int ActivityVipShow = 11;
	/// <summary>
	/// 3周年活动日程
	/// </summary>
	public const int Feast1 = 12;
	public const int Feast2 = 13;
	public const int Feast3 = 14;
	public const int FirstPay = 77;
}
