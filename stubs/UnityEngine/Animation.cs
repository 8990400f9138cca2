// Stand-in for UnityEngine's animation and particle types (Animation, AnimationState, AnimationCurve, Animator, ParticleSystem ...): state recorded plainly.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    // The clips are missing art: a clip asked for by name exists with length 0, so it ends as soon as it plays.
    public class AnimationClip : Object
    {
        public float length { get; set; }
    }

    public class AnimationState
    {
        internal bool enabled;
        public string name { get; internal set; }
        public AnimationClip clip { get; internal set; }
        public float speed { get; set; } = 1f;
        public float time { get; set; }
        public float length => clip.length;
        public float normalizedTime { get => length > 0f ? time / length : 0f; set => time = value * length; }
    }

    public enum QueueMode { CompleteOthers, PlayNow = 2 }

    public class Animation : Behaviour, IEnumerable
    {
        readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
        public AnimationState this[string name]
        {
            get
            {
                // Unity's indexer gives null for a name with no clip; here any name gets a state
                // on first use, so the result is never null.
                if (!states.TryGetValue(name, out var s)) states[name] = s = new AnimationState { name = name, clip = new AnimationClip { name = name } };
                return s;
            }
        }
        public AnimationClip clip { get; set; }
        public bool isPlaying => states.Values.Any(Running);
        static bool Running(AnimationState s) => s.enabled && s.time < s.length;
        public bool IsPlaying(string name) => states.TryGetValue(name, out var s) && Running(s);
        public AnimationClip GetClip(string name) => this[name].clip;
        public bool Play() => Play(clip != null ? clip.name : states.Keys.FirstOrDefault() ?? "");
        public bool Play(string name)
        {
            foreach (var s in states.Values) s.enabled = false;
            var st = this[name]; st.enabled = true; st.time = 0f;
            return true;
        }
        public void CrossFade(string name) => Play(name);
        /// <summary>
        /// The weight is ignored and the state's time is kept, where Unity fades the state's weight
        /// toward the value given.
        /// </summary>
        public void Blend(string name, float weight) { this[name].enabled = true; }
        public AnimationState PlayQueued(string name) => PlayQueued(name, QueueMode.CompleteOthers);
        /// <summary>
        /// Nothing is queued: unless the mode is PlayNow or nothing runs, the state is returned
        /// unplayed and never starts later, where Unity plays it once the others finish.
        /// </summary>
        public AnimationState PlayQueued(string name, QueueMode mode) { if (mode == QueueMode.PlayNow || !isPlaying) Play(name); return this[name]; }
        public void Stop() { foreach (var s in states.Values) { s.enabled = false; s.time = 0f; } }
        /// <summary>
        /// Does nothing, where Unity poses the object at the current state times.
        /// </summary>
        public void Sample() { }
        public IEnumerator GetEnumerator() => states.Values.ToList().GetEnumerator();
    }

    public struct AnimatorStateInfo
    {
        internal string name;
        public float normalizedTime { get; internal set; }
        public bool IsName(string n) => n == name || n == "Base Layer." + name;
    }

    public class Animator : Behaviour
    {
        AnimatorStateInfo state;
        public float speed { get; set; } = 1f;
        /// <summary>
        /// The layer is ignored and normalizedTime stays at the value given, where Unity's advances
        /// as the state plays.
        /// </summary>
        public void Play(string name, int layer = -1, float normalizedTime = 0f) => state = new AnimatorStateInfo { name = name, normalizedTime = normalizedTime };
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layer) => state;
    }

    public struct Keyframe
    {
        public float time, value;
        public Keyframe(float time, float value) { this.time = time; this.value = value; }
    }

    public class AnimationCurve
    {
        public Keyframe[] keys { get; set; }
        public AnimationCurve(params Keyframe[] keys) { this.keys = keys; }
        // Linear between keys, clamped at both ends.
        public float Evaluate(float t)
        {
            if (keys == null || keys.Length == 0) return 0f;
            if (t <= keys[0].time) return keys[0].value;
            for (int i = 1; i < keys.Length; i++)
                if (t <= keys[i].time)
                {
                    Keyframe a = keys[i - 1], b = keys[i];
                    return b.time > a.time ? Mathf.Lerp(a.value, b.value, (t - a.time) / (b.time - a.time)) : b.value;
                }
            return keys[keys.Length - 1].value;
        }
    }

    public class ParticleSystem : Component
    {
        public float startSpeed { get; set; } = 5f;
        public float startSize { get; set; } = 1f;
        public float emissionRate { get; set; } = 10f;
        public float playbackSpeed { get; set; } = 1f;
        public bool isPlaying { get; private set; }
        public bool isPaused { get; private set; }
        public void Play() { isPlaying = true; isPaused = false; }
        public void Stop() { isPlaying = false; isPaused = false; }
        public void Pause() { isPlaying = false; isPaused = true; }
    }

    public class ParticleEmitter : Component
    {
        public bool enabled { get; set; } = true;
    }
}
