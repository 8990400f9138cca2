/// <summary>
/// Static holder for a nested Movement enum with implicit values, LeftToRight 0 through DownToUp 3.
/// </summary>
public static class ScrollViewMovement
{
	public enum Movement
	{
		LeftToRight,
		UpToDown,
		RightToLeft,
		DownToUp,
	}
}
