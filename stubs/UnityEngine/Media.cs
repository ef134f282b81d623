// Stand-in for the Unity engine's Animator and audio: they keep the values they are given and
// play nothing.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animator : Component
    {
        public readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
        public readonly List<string> triggersSet = new List<string>();

        public void SetFloat(string name, float value) { parameters[name] = value; }
        public void SetBool(string name, bool value) { parameters[name] = value; }
        /// <summary>
        /// Each SetTrigger name stays in triggersSet for good, repeats included, while Unity resets
        /// a trigger once a transition uses it.
        /// </summary>
        public void SetTrigger(string name) { triggersSet.Add(name); }
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Component
    {
        public bool playOnAwake = true;
        public AudioClip clip;
        public float volume = 1;
        public bool loop;

        public bool isPlaying { get; private set; }

        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
        public void PlayOneShot(AudioClip oneShot) { }
    }
}
