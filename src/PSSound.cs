/*
 * Wraps one pooled AudioSource found among the object's children, starting it after a delay and
 * stopping it after a duration. Play locks the sound until Stop, and the manager uses that lock to
 * tell busy sounds from free ones. The pause and resume overrides act only when the base class
 * accepts the call, and then pause the source or fade it back in.
 */
using System.Collections;
using UnityEngine;

public class PSSound : PauseObject
{
    /// <summary>
    /// Durations at or above this value never schedule an automatic Stop.
    /// </summary>
    const int FOREVER = 999;
    Transform _mTrans;
    AudioSource _audioSource;
    float _initVolume;
    float _volumeRatio;

    bool _isLock;
    bool _isPlaying;
    bool _isEnded;

    public bool isLock{get{return _isLock;}}

    public override bool Pause()
    {
        if (!base.Pause())
            return false;
        PauseAudio();
        return true;
    }

    public override bool Resume()
    {
        if (!base.Resume())
            return false;
        ResumeAudio();
        return true;
    }
    public override bool PauseUnUltra()
    {
        if (!base.PauseUnUltra())
            return false;
        PauseAudio();
        return true;
    }
    public override bool ResumeUnUltra()
    {
        if (!base.ResumeUnUltra())
            return false;
        ResumeAudio();
        return true;
    }
    public void Play(Transform parent, float duration, bool isLoop, float delay = 0, float startTime = 0, int volume = 100)
    {
        if (_isLock)
            return;
        _isLock = true;
        // The volume is a percentage: 100 keeps the source's initial volume, and 50 halves it.
        _volumeRatio = 0.01f * volume;

        if (null != _mTrans && null != parent)
        {
            _mTrans.parent = parent;
        }
        if (null != _audioSource)
        {
            _audioSource.loop = isLoop;
            _audioSource.time = startTime;
        }
        // Cancelling first keeps work scheduled before this call from acting on the new play.
        CancelGameInvoke();
        StopAllCoroutines();
        GameInvoke(PlayAudio, delay);
        if (duration < FOREVER)
        {
            // With a duration of 2 and a delay of 0.5, Stop runs 2.5 seconds after this call.
            GameInvoke(Stop, duration + delay);
        }
    }

    public void Stop()
    {
        if (!_isLock)
            return;
        _isLock = false;

        _isEnded = true;
        _isPlaying = false;
        CancelGameInvoke();
        StopAllCoroutines();
        if (null != _audioSource)
        {
            _audioSource.Stop();
            _audioSource.gameObject.SetActive(false);
        }
    }
    public void ChangeSpeed(float speed)
    {
        if (null != _audioSource)
        {
            _audioSource.pitch = speed;
        }
    }

    void PlayAudio()
    {
        _isEnded = false;
        _isPlaying = true;
        if (null != _audioSource)
        {
            _audioSource.gameObject.SetActive(true);
            _audioSource.volume = _initVolume * _volumeRatio;
            _audioSource.Play();
        }
    }
    void PauseAudio()
    {
        if (!_isPlaying)
            return;
        if (null != _audioSource)
        {
            // Records whether the clip had already finished, so that resuming does not restart a
            // sound that was over.
            _isEnded = !_audioSource.isPlaying;
            if (!_isEnded)
            {
                _audioSource.Pause();
            }
        }
    }
    void ResumeAudio()
    {
        if (!_isPlaying)
            return;
        if (null != _audioSource)
        {
            StopAllCoroutines();
            if (_isEnded)
                return;      
            // Only an active object can run a coroutine, so an inactive one just gets its volume
            // restored.
            if(_audioSource.gameObject.activeInHierarchy)
                StartCoroutine(IResumeAudio(_audioSource, _initVolume * _volumeRatio));
            else
                _audioSource.volume = _initVolume * _volumeRatio;
            _audioSource.Play();
        }
    }
    /// <summary>
    /// Holds the volume at 0 for the first 0.25 seconds, then ramps it linearly to full at 0.5
    /// seconds; at 0.375 seconds it plays at half volume. The loop ends early if the object is
    /// deactivated, and full volume is set either way.
    /// </summary>
    IEnumerator IResumeAudio(AudioSource audioSource, float resumeVolume)
    {
        float expendTime = 0;
        audioSource.volume = 0;
        while (expendTime <= 0.5f)
        {
            expendTime += GameTime.deltaTime;
            yield return new WaitForSeconds(GameTime.deltaTime);
            if (expendTime > 0.25f)
                audioSource.volume = 4 * (expendTime - 0.25f) * resumeVolume;
            if (!audioSource.gameObject.activeInHierarchy)
                break;
        }
        audioSource.volume = resumeVolume;
    }

    private void Awake()
    {
        _mTrans = transform;
        // Expects an AudioSource on this object or a child; its current volume becomes the base
        // that Play's percentage scales.
        _audioSource = GetComponentInChildren<AudioSource>();   
        _initVolume = _audioSource.volume;
        _volumeRatio = 1;
    }
}
