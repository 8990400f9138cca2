/*
 * Global time control. It tracks a game-speed multiplier, the effective time scale written to
 * Unity's Time.timeScale, and two independent pause flags. Game pause sets the time scale to 0 and
 * raises events. Battle pause keeps Unity time at game speed but pauses GameTime and each
 * PauseObject present at that moment, keeping them in a list for resume. All state is static and
 * shared across the program.
 */
using UnityEngine;

public static class PauseController
{
    public delegate void VoidHandler();
    public static event VoidHandler On_PauseGame;
    public static event VoidHandler On_ResumeGame;

    private static bool _isPausedGame = false;
    private static bool _isPausedBattle = false;

    private static float _gameSpeed = 1f;
    public static float gameSpeed
    { get { return _gameSpeed; } }

    private static float _timeScale = 1f;
    public static float timeScale
    { get { return _timeScale; } }

    private static PauseObject[] _pauseBattleObjects = null;

    public static void ChangeGameSpeed(float speed)
    {
        if (_gameSpeed == speed) return;
        // Rescales the current scale by the ratio of new to old speed, so a paused scale of 0
        // stays 0. Example: scale 1 and speed 1 changed to speed 2 gives scale 2.
        ChangeTimeScale(_timeScale * speed / _gameSpeed);
        _gameSpeed = speed;
    }

    public static void ChangeTimeScale(float timeScale)
    {
        if (_timeScale == timeScale) return;
        _timeScale = timeScale;
        // The stored value is unclamped, while Unity receives it clamped to 0..100.
        Time.timeScale = Mathf.Clamp(_timeScale, 0f, 100f);
    }

    public static bool isPausedGame
    {
        get { return _isPausedGame; }
    }

    public static bool PauseGame()
    {
        if (_isPausedGame) return false;
        _isPausedGame = true;
        // Subscribers run after the time scale is already 0.
        ChangeTimeScale(0);

        if (On_PauseGame != null)
        {
            On_PauseGame();
        }
        return true;
    }

    public static bool ResumeGame()
    {
        if (!_isPausedGame) return false;
        _isPausedGame = false;
        // Restores game speed, not whatever scale was in place before the pause.
        ChangeTimeScale(_gameSpeed);

        if (On_ResumeGame != null)
        {
            On_ResumeGame();
        }
        return true;
    }

    public static bool isPausedBattle
    {
        get { return _isPausedBattle; }
    }

    public static bool PauseBattle()
    {
        if (_isPausedBattle) return false;
        _isPausedBattle = true;
        // Unity time keeps running at game speed; freezing the battle relies on GameTime and the
        // PauseObjects instead.
        ChangeTimeScale(_gameSpeed);
        GameTime.Pause();
        // A snapshot: objects created after this call are neither paused now nor resumed later.
        _pauseBattleObjects = UnityEngine.Object.FindObjectsOfType<PauseObject>();
        if (_pauseBattleObjects != null)
        {
            for (int i = 0; i < _pauseBattleObjects.Length; i++)
            {
                _pauseBattleObjects[i].Pause();
            }
        }
        return true;
    }

    public static bool ResumeBattle()
    {
        if (!_isPausedBattle) return false;
        _isPausedBattle = false;
        ChangeTimeScale(_gameSpeed);
        GameTime.Resume();
        if (_pauseBattleObjects != null)
        {
            for (int i = 0; i < _pauseBattleObjects.Length; i++)
            {
                // Skips objects destroyed while the battle was paused.
                if (null == _pauseBattleObjects[i]) continue;
                _pauseBattleObjects[i].Resume();
            }
            _pauseBattleObjects = null;
        }
        return true;
    }

    public static void ClearAllData()
    {
        // Drops the snapshot without resuming it and leaves _isPausedBattle unchanged.
        _pauseBattleObjects = null;
    }
}
