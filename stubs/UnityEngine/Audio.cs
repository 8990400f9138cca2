// Stand-in for UnityEngine's audio types (AudioSource, AudioClip): state only, no sound.
namespace UnityEngine
{
    public class AudioClip : Object
    {
        public float length { get; set; }
    }

    // With no sound the clip ends as soon as it starts: isPlaying holds only while a clip of some length plays.
    public class AudioSource : Behaviour
    {
        bool playing;
        public AudioClip clip { get; set; }
        public float volume { get; set; } = 1f;
        public float pitch { get; set; } = 1f;
        public float time { get; set; }
        public bool loop { get; set; }
        public bool isPlaying => playing && clip != null && (loop || time < clip.length);
        public void Play() { playing = true; time = 0f; }
        public void Pause() => playing = false;
        public void Stop() { playing = false; time = 0f; }
    }
}
