// Stands in for Unity's audio: AudioClip and AudioSource. Nothing is heard: a started sound is
// printed ("sound: name") and the source plays for the clip's length of scaled time.
using System;

namespace UnityEngine
{
    public sealed class AudioClip : Object
    {
        public float length { get; private set; }

        /// <summary>
        /// Takes a length in seconds, unlike Unity's Create, which takes a sample count, channels
        /// and frequency.
        /// </summary>
        public static AudioClip Create(string name, float length)
        {
            return new AudioClip { name = name, length = length };
        }
    }

    public sealed class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool mute;
        public bool loop;
        public float volume = 1f;

        bool playing;
        float end;
        float oneShotEnd = -1f;

        public bool isPlaying
        {
            get { return playing && (loop || Time.time < end) || Time.time < oneShotEnd; }
        }

        public void Play()
        {
            if (clip == null || !isActiveAndEnabled)
            {
                return;
            }
            Announce(clip);
            playing = true;
            end = Time.time + clip.length;
        }

        public void Stop()
        {
            playing = false;
            oneShotEnd = -1f;
        }

        public void PlayOneShot(AudioClip clip)
        {
            PlayOneShot(clip, 1f);
        }

        /// <summary>
        /// volumeScale is ignored, as no sound is mixed.
        /// </summary>
        public void PlayOneShot(AudioClip clip, float volumeScale)
        {
            if (clip == null || !isActiveAndEnabled)
            {
                return;
            }
            Announce(clip);
            oneShotEnd = Math.Max(oneShotEnd, Time.time + clip.length);
        }

        void Announce(AudioClip sound)
        {
            Engine.Print("sound: " + sound.name + (mute ? " (muted)" : ""));
        }
    }
}
