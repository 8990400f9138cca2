/*
 * Holds global music and sound switches and volumes as static state, raising an event whenever a
 * listener should react. It also keeps a name-keyed cache of loaded clips. PSMusicManager
 * subscribes to the music events and plays a single looping track built from that cache. While
 * music is switched off, it mutes or only remembers the track instead of playing it.
 */
using UnityEngine;
using System.Collections.Generic;

public static class PSAudioController
{
    public delegate void OpenHandler(bool isOpen);
    public static event OpenHandler On_OpenMusic;
    public static event OpenHandler On_OpenSound;
    public delegate void VolumeHandler(float volume);
    public static event VolumeHandler On_MusicVolume;
    public static event VolumeHandler On_SoundVolume;

    static Dictionary<string, AudioClip> _dicAudio = new Dictionary<string, AudioClip>();

    static bool _isOpenMusic = false;
    public static bool isOpenMusic { get { return _isOpenMusic; } }
    static bool _isOpenSound = false;
    public static bool isOpenSound { get { return _isOpenSound; } }
    static float _musicVolume = 1f;
    public static float musicVolume { get { return _musicVolume; } }
    static float _soundVolume = 1f;
    public static float soundVolume { get { return _soundVolume; } }

    public static void OpenMusic(bool isOpen)
    {
        // Repeating the current value raises no event, so listeners only hear real changes.
        if(_isOpenMusic == isOpen)
        {
            return;
        }

        _isOpenMusic = isOpen;
        if(null != On_OpenMusic)
        {
            On_OpenMusic(isOpen);
        }
    }

    public static void OpenSound(bool isOpen)
    {
        if(_isOpenSound == isOpen)
        {
            return;
        }

        _isOpenSound = isOpen;
        if(null != On_OpenSound)
        {
            On_OpenSound(isOpen);
        }
    }

    public static void SetMusicVolume(float volume)
    {
        // The volume is stored and broadcast on every call, even when unchanged, and is not
        // clamped here.
        _musicVolume = volume;

        if(null != On_MusicVolume)
        {
            On_MusicVolume(volume);
        }
    }

    public static void SetSoundVolume(float volume)
    {
        _soundVolume = volume;

        if(null != On_SoundVolume)
        {
            On_SoundVolume(volume);
        }
    }

    #region 资源管理

    public static bool LoadAudio(string name)
    {
        if (!StringHelper.Valid(name))
        {
            return false;
        }

        // An entry that exists but holds null is treated as not loaded and is reloaded.
        if (_dicAudio.ContainsKey(name)
            && null != _dicAudio[name])
        {
            return true;
        }
        AudioClip clip = CsharpSingleton<PSLoadPrefab>.Instance.GetAudioClip(name);
        if (null == clip)
        {
            Debug.LogWarning("Can't find this prefab. name is " + name);
            return false;
        }
        _dicAudio[name] = clip;
        return true;
    }

    public static void UnLoadAudio(string name)
    {
        if (!StringHelper.Valid(name))
        {
            return;
        }

        if (_dicAudio.ContainsKey(name))
        {
            // Only the cache entry is removed here; the clip object itself is not destroyed by
            // this call.
            _dicAudio.Remove(name);
        }
    }

    public static void UnLoadAudio(List<string> listName)
    {
        if (ListHelper.IsNullOrEmpty(listName))
        {
            return;
        }

        for (int i = 0; i < listName.Count; i++)
        {
            string name = listName[i];
            if (!StringHelper.Valid(name))
            {
                continue;
            }
            _dicAudio.Remove(name);
        }
    }

    public static void UnLoadAllAudio()
    {
        _dicAudio.Clear();
    }

    public static AudioSource GetAudio(string path)
    {
        if (!StringHelper.Valid(path))
        {
            return null;
        }
        // Missing clips are loaded on demand. Each call then creates a new GameObject with its own
        // AudioSource, and the caller owns and must destroy it.
        if (!_dicAudio.ContainsKey(path)
            || null == _dicAudio[path])
        {
            if (!LoadAudio(path))
            {
                return null;
            }
        }
        GameObject go = new GameObject("AudioSource");
        AudioSource audioSource = go.AddComponent<AudioSource>();
        audioSource.clip = _dicAudio[path];

        return audioSource;
    }

    #endregion
}

public class PSMusicManager : CsharpSingleton<PSMusicManager>
{
    string _name;
    AudioSource _audioSource;

    PSMusicManager()
    {
        PSAudioController.On_OpenMusic += On_Open;
        PSAudioController.On_MusicVolume += On_Volume;
    }

    public void Play(string name)
    {
        if (!StringHelper.Valid(name))
        {
            return;
        }

        // 音乐功能关闭时，只要记住名字即可
        if (!PSAudioController.isOpenMusic)
        {
            // Any current track is stopped and the name is kept so that On_Open(true) can start it
            // later.
            Stop();
            _name = name;
            return;
        }

        // 避免频繁调用type
        if (name == _name && null != _audioSource && _audioSource.loop)
        {
            return;
        }

        AudioSource source = PSAudioController.GetAudio(name);
        if (null == source)
        {
            return;
        }

        // Stop clears _name, so the new name is assigned after it. DontDestroyOnLoad keeps the
        // track playing across scene loads.
        Stop();
        _name = name;
        source.loop = true;
        source.volume = PSAudioController.musicVolume;
        GameObject.DontDestroyOnLoad(source.gameObject);
        _audioSource = source;
        _audioSource.Play();
    }

    public void Stop()
    {
        if (null == _audioSource)
        {
            return;
        }

        _audioSource.Stop();
        GameObject.Destroy(_audioSource.gameObject);
        _audioSource = null;
        _name = string.Empty;
    }

    public void Pause()
    {
        if (null == _audioSource)
        {
            return;
        }

        _audioSource.Pause();
    }

    public void Resume()
    {
        if (null == _audioSource)
        {
            return;
        }

        _audioSource.Play();
    }

    ~PSMusicManager()
    {
        PSAudioController.On_OpenMusic -= On_Open;
        PSAudioController.On_MusicVolume -= On_Volume;
    }

    void On_Open(bool isOpen)
    {
        if (isOpen)
        {
            if (null != _audioSource)
            {
                _audioSource.volume = PSAudioController.musicVolume;
            }
            else
            {
                Play(_name);
            }
        }
        else
        {
            if (null != _audioSource)
            {
                // Switching music off only mutes the source, so the track keeps its place and
                // On_Open(true) restores the stored volume.
                _audioSource.volume = 0f;
            }
        }
    }

    void On_Volume(float volume)
    {
        // Volume changes are ignored while music is off, so a muted source stays at 0.
        if(null == _audioSource
            || !PSAudioController.isOpenMusic)
        {
            return;
        }

        _audioSource.volume = volume;
    }
}
