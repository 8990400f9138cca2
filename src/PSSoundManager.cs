/*
 * Pools PSSound objects per audio path and hands out a free one for each playback request.
 * PlaySound looks up a named audio entry, takes a pooled or new sound for its path, and starts it
 * with the entry's timing and volume. Game pause and resume events set every pooled sound's pitch
 * to 0 or 1.
 */
using System.Collections.Generic;
using UnityEngine;

public class PSSoundManager : CsharpSingleton<PSSoundManager>
{

    Dictionary<string, List<PSSound>> _dicSound = new Dictionary<string, List<PSSound>>();
    Dictionary<string, float> _dicSoundPlayTime = new Dictionary<string, float>();

    /// <summary>
    /// This constructor is private but still reachable, because the singleton base creates
    /// instances with nonpublic constructors allowed.
    /// </summary>
    PSSoundManager()
    {
        PauseController.On_PauseGame += On_PauseGame;
        PauseController.On_ResumeGame += On_ResumeGame;
    }

    public void PlaySound(Transform parent, string name, PauseTimer pauseTimer = null)
    {
        Audio audio = DataLoad.Instance.GetAudio(name);
        if (audio == null)
            return;
        PSSound sound = GetSound(audio.path);
        if (null == sound)
            return;
        sound.pauseTimer = pauseTimer;
        sound.Play(parent, audio.life, audio.isLoop, audio.delay, audio.startTime, audio.volume);
    }

    public PSSound GetSound(string name)
    {
        if (!StringHelper.Valid(name))
        {
            Debug.LogError(name + " is not valid! ");
            return null;
        }
        // When sound is switched off, no sound is returned and nothing is recorded for throttling.
        if (!PSAudioController.isOpenSound)
        {
            return null;
        }
        
        // Requests for the same name are throttled: if the last one was accepted at 5.00 with a
        // deltaTime of 0.02, anything before 5.12 returns null, and rejected requests do not move
        // the timestamp.
        if(_dicSoundPlayTime.ContainsKey(name))
        {
            if (GameTime.time - _dicSoundPlayTime[name] < 0.1f + GameTime.deltaTime)
                return null;
            _dicSoundPlayTime[name] = GameTime.time;
        }
        else
        {
            _dicSoundPlayTime.Add(name, GameTime.time);
        }

        if (!_dicSound.ContainsKey(name))
        {
            _dicSound.Add(name, new List<PSSound>());
        }
        if (null == _dicSound[name])
        {
            _dicSound[name] = new List<PSSound>();
        }

        List<PSSound> sounds = _dicSound[name];
        // Returns the first unlocked sound; if every sound is playing, the pool for this name
        // grows by one.
        for (int i = 0; i < sounds.Count; i++)
        {
            PSSound sound = sounds[i];
            if (null == sound)
                continue;
            if (!sound.isLock)
                return sound;
        }
        PSSound newSound = GenerateSound(name);      
        _dicSound[name].Add(newSound);
        return newSound;
    }
    private PSSound GenerateSound(string name)
    {
        if (!StringHelper.Valid(name))
        {
            return null;
        }

        AudioSource audioSource = PSAudioController.GetAudio(name);

        if (null == audioSource)
        {
            Debug.LogError("AudioSource is null! name is " + name);
            return null;
        }

        // The volume is set before PSSound is added, because Awake runs during AddComponent and
        // stores this volume as the base.
        audioSource.volume = PSAudioController.soundVolume;
        GameObject obj = new GameObject(name);
        audioSource.transform.InitParentAndTransform(obj.transform);
        PSSound sound = obj.AddComponent<PSSound>();

        return sound;
    }

    ~PSSoundManager()
    {
        PauseController.On_PauseGame -= On_PauseGame;
        PauseController.On_ResumeGame -= On_ResumeGame;
    }
    void On_PauseGame()
    {
        ChangeSpeed(_dicSound, 0);
    }
    void On_ResumeGame()
    {
        ChangeSpeed(_dicSound, 1);
    }

    
    void ChangeSpeed(Dictionary<string, List<PSSound>> dicSound, float speed)
    {
        var enumerator = dicSound.Values.GetEnumerator();
        while (enumerator.MoveNext())
        {
            List<PSSound> list = enumerator.Current;
            for (int i = 0; i < list.Count; i++)
            {
                PSSound sound = list[i];
                if (null == sound)
                    continue;
                sound.ChangeSpeed(speed);
            }
        }
        enumerator.Dispose();
    }
}
