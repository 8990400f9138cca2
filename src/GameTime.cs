/*
 * Keeps a pausable clock layered on Unity's Time. Pause captures the current time and fixedTime;
 * while paused, both properties stay frozen at those points and both deltas read zero. Resume adds
 * the length of the pause to a running total that is subtracted from Unity's clock afterwards, so
 * game time continues without a jump. Repeated Pause or Resume calls return early, so a pause is
 * never counted twice.
 */
using UnityEngine;

/// <summary>
/// 游戏时间，可暂停，未暂停时与Unity Time同步
/// </summary>
public static class GameTime
{
	private static bool _isPaused = false;
	private static float _pauseTimePoint = 0f;
	private static float _totalPauseTime = 0f;
	private static float _pauseFixedTimePoint = 0f;
	private static float _totalFixedPauseTime = 0f;
	
	//-------------------------------------
	/// <summary>
	/// 获取当前时间
	/// </summary>
	public static float time
	{
		get
		{
			if (_isPaused)
				return _pauseTimePoint - _totalPauseTime;
			else
				return Time.time - _totalPauseTime;
		}
	}
	
	//-------------------------------------
	/// <summary>
	/// 获取一帧之间的时间，用这个变量来控制速度保证不同机器的更新速度是一样的
	/// </summary>
	public static float deltaTime
	{
		get
		{
			if (_isPaused)
				return 0;
			else
				return Time.deltaTime;
		}
	}

	//-------------------------------------
	/// <summary>
	/// 获取Fixed Time
	/// </summary>
	public static float fixedTime
	{
		get
		{
			if (_isPaused)
				return _pauseFixedTimePoint - _totalFixedPauseTime;
			else
				return Time.fixedTime - _totalFixedPauseTime;
		}
	}
	
	//-------------------------------------
	/// <summary>
	/// 获取一帧之间的Fixed时间，用这个变量来控制速度保证不同机器的更新速度是一样的
	/// </summary>
	public static float fixedDeltaTime
	{
		get
		{
			if (_isPaused)
				return 0;
			else
				return Time.fixedDeltaTime;
		}
	}
	
	//-------------------------------------
	/// <summary>
	/// 暂停
	/// </summary>
	public static void Pause()
	{
		if (_isPaused)
			return;
		
		_isPaused = true;
		_pauseTimePoint = Time.time;
		_pauseFixedTimePoint = Time.fixedTime;
	}
	
	//-------------------------------------
	/// <summary>
	/// 继续
	/// </summary>
	public static void Resume()
	{
		if (!_isPaused)
			return;
		
		_isPaused = false;
		// Example: paused at Time.time 10 and resumed at 13 adds 3, so at Time.time 14 time
		// returns 11.
		_totalPauseTime += (Time.time - _pauseTimePoint);
		_totalFixedPauseTime += (Time.fixedTime - _pauseFixedTimePoint);
	}
}
