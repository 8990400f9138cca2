/// <summary>
/// Keeps a pausable clock derived from GameTime. Pause records the current time and fixed time, and
/// Resume adds the paused span to running totals. The getters subtract those totals, so time and
/// fixedTime freeze while paused and carry on without a jump afterwards.
/// </summary>
public class PauseTimer
{
    public PauseTimer()
    {
        Reset();
    }

    private bool _isPaused;
    private float _pauseTimePoint;
    private float _totalPauseTime;
    private float _pauseFixedTimePoint;
    private float _totalFixedPauseTime;

    public float time
    {
        // With 2 seconds already paused and a pause started at 10, time reads 8 until Resume.
        get { return _isPaused ? _pauseTimePoint - _totalPauseTime : GameTime.time - _totalPauseTime; }
    }

    public float deltaTime
    {
        get { return _isPaused ? 0.0f : GameTime.deltaTime; }
    }

    public float fixedTime
    {
        get
        {
            return _isPaused
                ? _pauseFixedTimePoint - _totalFixedPauseTime
                : GameTime.fixedTime - _totalFixedPauseTime;
        }
    }

    public float fixedDeltaTime
    {
        get { return _isPaused ? 0.0f : GameTime.fixedDeltaTime; }
    }

    public void Reset()
    {
        _isPaused = false;
        _pauseTimePoint = 0f;
        _totalPauseTime = 0f;
        _pauseFixedTimePoint = 0f;
        _totalFixedPauseTime = 0f;
    }

    public void Pause()
    {
        // Repeated Pause calls keep the first pause point, so the frozen reading does not move.
        if (_isPaused)
            return;

        _isPaused = true;
        _pauseTimePoint = GameTime.time;
        _pauseFixedTimePoint = GameTime.fixedTime;
    }

    public void Resume()
    {
        if (!_isPaused)
            return;

        _isPaused = false;
        _totalPauseTime += (GameTime.time - _pauseTimePoint);
        _totalFixedPauseTime += (GameTime.fixedTime - _pauseFixedTimePoint);
    }
}
