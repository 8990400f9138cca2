/*
 * Freezes and restores playback of the Animator, Animation, ParticleSystem and ParticleEmitter on
 * its own GameObject. Pause saves each component's prior state (animator speed, per-state speeds,
 * whether particles were already paused, whether the emitter was enabled) and then stops it.
 * Resume writes the saved state back. Both return false and do nothing when already in the
 * requested state, so a repeated Pause cannot overwrite the saved values. Components are looked up
 * lazily through caching properties.
 */
using System.Collections.Generic;
using UnityEngine;

public class PauseChildObject : MonoBehaviour
{
    /// <summary>
    /// Read by PauseObject's update methods, which skip their work while this is true.
    /// </summary>
    protected bool _isPaused = false;

    private float _pauseAnimatorSpeed = 1f;
    private Animator __pauseAnimator = null;

    /// <summary>
    /// Keyed by state name; an entry is reset to 1 after it is restored.
    /// </summary>
    private Dictionary<string, float> _dicPauseAnimationSpeed = new Dictionary<string, float>();
    private Animation __pauseAnimation = null;

    private bool _pauseParticleSystemIsPaused = false;
    private ParticleSystem __pauseParticleSystem = null;

    private bool _pauseParticleEmitterEnabled = false;
    private ParticleEmitter __pauseParticleEmitter = null;

    /// <summary>
    /// Calls GetComponent only while the cache is null, so a missing component is queried again on
    /// every access.
    /// </summary>
    private Animator _pauseAnimator
    {
        get
        {
            if (null == __pauseAnimator)
            {
                __pauseAnimator = GetComponent<Animator>();
            }
            return __pauseAnimator;
        }
    }

    private Animation _pauseAnimation
    {
        get
        {
            if (null == __pauseAnimation)
            {
                __pauseAnimation = GetComponent<Animation>();
            }
            return __pauseAnimation;
        }
    }

    private ParticleSystem _pauseParticleSystem
    {
        get
        {
            if (null == __pauseParticleSystem)
            {
                __pauseParticleSystem = GetComponent<ParticleSystem>();
            }
            return __pauseParticleSystem;
        }
    }

    private ParticleEmitter _pauseParticleEmitter
    {
        get
        {
            if (null == __pauseParticleEmitter)
            {
                __pauseParticleEmitter = GetComponent<ParticleEmitter>();
            }
            return __pauseParticleEmitter;
        }
    }

    public virtual bool Pause()
    {
        if (_isPaused) return false;
        _isPaused = true;

        PauseAnimator();
        PauseAnimation();
        PauseParticleSystem();
        PauseParticleEmitter();

        return true;
    }

    public virtual bool Resume()
    {
        if (!_isPaused) return false;
        _isPaused = false;

        ResumeAnimator();
        ResumeAnimation();
        ResumeParticleSystem();
        ResumeParticleEmitter();

        return true;
    }

    private void PauseAnimator()
    {
        if (null == _pauseAnimator) return;
        _pauseAnimatorSpeed = _pauseAnimator.speed;
        _pauseAnimator.speed = 0;
    }

    private void ResumeAnimator()
    {
        // Reads the cached field instead of the property: if Pause never found an Animator, there
        // is nothing to restore.
        if (null == __pauseAnimator) return;
        __pauseAnimator.speed = _pauseAnimatorSpeed;
    }

    private void PauseAnimation()
    {
        if (null == _pauseAnimation) return;
        foreach (AnimationState state in _pauseAnimation)
        {
            if (null == state) continue;
            // Example: a state "run" at speed 1.5 is saved and set to 0; on resume it gets 1.5
            // back and its entry becomes 1.
            _dicPauseAnimationSpeed[state.name] = state.speed;
            state.speed = 0f;
        }
    }

    private void ResumeAnimation()
    {
        if (null == __pauseAnimation) return;
        foreach (AnimationState state in __pauseAnimation)
        {
            if (null == state) continue;
            // States with no saved entry, such as ones added after pausing, resume at speed 1.
            float speed = 1.0f;
            if (_dicPauseAnimationSpeed.ContainsKey(state.name))
            {
                speed = _dicPauseAnimationSpeed[state.name];
                _dicPauseAnimationSpeed[state.name] = 1f;
            }
            state.speed = speed;
        }
    }

    private void PauseParticleSystem()
    {
        if (null == _pauseParticleSystem) return;
        // Remembers whether the system was already paused so that Resume calls Play only on
        // systems this class paused.
        _pauseParticleSystemIsPaused = _pauseParticleSystem.isPaused;
        if (!_pauseParticleSystemIsPaused)
        {
            _pauseParticleSystem.Pause();
        }
    }

    private void ResumeParticleSystem()
    {
        if (null == __pauseParticleSystem) return;
        if (!_pauseParticleSystemIsPaused)
        {
            __pauseParticleSystem.Play();
        }
    }

    private void PauseParticleEmitter()
    {
        if (null == _pauseParticleEmitter) return;
        // Same pattern for the emitter: it is re-enabled on resume only if it was enabled before.
        _pauseParticleEmitterEnabled = _pauseParticleEmitter.enabled;
        if (_pauseParticleEmitterEnabled)
        {
            _pauseParticleEmitter.enabled = false;
        }
    }

    private void ResumeParticleEmitter()
    {
        if (null == __pauseParticleEmitter) return;
        if (_pauseParticleEmitterEnabled)
        {
            __pauseParticleEmitter.enabled = true;
        }
    }
}
