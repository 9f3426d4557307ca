// Stand-in for Unity's audio: no sound; an AudioSource records what it plays, for the player's `show`.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum AudioRolloffMode { Logarithmic, Linear, Custom }

    public class AudioClip : Object
    {
        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
        {
            AudioClip clip = new AudioClip();
            clip.name = name;
            return clip;
        }
    }

    public class AudioSource : Behaviour
    {
        // The clips heard since the player last looked, in order.
        public static readonly List<string> heard = new List<string>();

        private AudioClip _clip;
        // As in Unity, a source whose clip is changed stops until it is played again.
        public AudioClip clip
        {
            get { return _clip; }
            set { if (value != _clip) { isPlaying = false; } _clip = value; }
        }
        public bool loop;
        public bool mute;
        public bool playOnAwake = true;
        public float spatialBlend;
        public AudioRolloffMode rolloffMode;
        public bool isPlaying;

        public void Play()
        {
            isPlaying = clip != null;
            if (isPlaying && !mute && AudioListener.volume > 0)
            {
                heard.Add(clip.name);
            }
        }
    }

    public static class AudioListener
    {
        public static float volume = 1;
    }
}
