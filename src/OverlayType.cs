/// <summary>
/// Values are matched by number.
/// </summary>
public enum OverlayType
{
	Independence = 0, //不能叠加
	RefreshDuration = 1, //刷新持续时间
	TeamIndependenceSingleRefreshDuration = 2, //独立来源的层数，单一来源的计时时间
}
