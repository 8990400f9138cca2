/*
 * Adds a second pausable clock on top of GameTime, using the same capture-and-subtract scheme.
 * Pause records GameTime's current time and fixedTime, and readings stay frozen with deltas at
 * zero until Resume adds the pause length to a running total. Because it reads GameTime, a
 * GameTime pause also stops this clock, while pausing this one leaves GameTime running.
 */
using UnityEngine;


/// <summary>
/// 可单独暂停的时间，未暂停时与GameTime同步
/// </summary>
public static class UnUltraTime
{
	private static bool _isPaused = false;                  // 是否已暂停
	private static float _pauseTimePoint = 0f;              // 暂停时时间点
	private static float _totalPauseTime = 0f;              // 总的暂停时间
	private static float _pauseFixedTimePoint = 0f;         // 暂停时Fixed时间点
	private static float _totalFixedPauseTime = 0f;         // 总的暂停Fixed时间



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
				return GameTime.time - _totalPauseTime;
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
			// Returns zero when either this clock or GameTime is paused, since GameTime.deltaTime
			// is zero during its own pause.
			if (_isPaused)
				return 0;
			else
				return GameTime.deltaTime;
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
				return GameTime.fixedTime - _totalFixedPauseTime;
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
				return GameTime.fixedDeltaTime;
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
		_pauseTimePoint = GameTime.time;
		_pauseFixedTimePoint = GameTime.fixedTime;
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
		// Example: paused at GameTime 20 and resumed at 25 adds 5, so at GameTime 30 this clock
		// reads 25 if nothing was paused earlier.
		_totalPauseTime += (GameTime.time - _pauseTimePoint);
		_totalFixedPauseTime += (GameTime.fixedTime - _pauseFixedTimePoint);
	}
}
