// Stands in for UnityEngine.AudioClip, AudioSource (Play On Awake as Unity's default) and UnityEngine.Audio.AudioMixer (headless: no sound, state only).
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class AudioClip : Object
    {
        internal AudioClip() { }
    }

    public sealed class AudioSource : Behaviour
    {
        public AudioClip clip { get; set; }
        public float volume { get; set; } = 1f;
        public float time { get; set; }
        public bool isPlaying { get; private set; }
        // stand-in only: the clip of the last PlayOneShot, for tests
        public AudioClip lastOneShot { get; private set; }
        internal bool m_Awoken;

        public void Play() { isPlaying = true; }
        public void Pause() { isPlaying = false; }
        public void Stop() { isPlaying = false; time = 0f; }
        public void PlayOneShot(AudioClip clip) { lastOneShot = clip; }
    }
}

namespace UnityEngine.Audio
{
    public class AudioMixer : Object
    {
        readonly Dictionary<string, float> m_Floats = new Dictionary<string, float>();

        public bool SetFloat(string name, float value) { m_Floats[name] = value; return true; }
        public bool GetFloat(string name, out float value) => m_Floats.TryGetValue(name, out value);
    }
}
