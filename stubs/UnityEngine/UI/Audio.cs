// Stand-in for UnityEngine's audio types (engine not available here): no sound is played; a
// source only keeps the clip, group and flags it is given, a mixer its exposed parameters.
using System;
using System.Collections.Generic;
using UnityEngine.Audio;

namespace UnityEngine
{
    public sealed class AudioClip : Object
    {
    }

    public class AudioBehaviour : Behaviour
    {
    }

    public sealed class AudioSource : AudioBehaviour
    {
        private AudioClip m_Clip;
        private bool m_Loop;
        private bool m_PlayOnAwake = true;
        private AudioMixerGroup m_OutputAudioMixerGroup;

        public AudioClip clip
        {
            get { return m_Clip; }
            set { m_Clip = value; }
        }

        public bool loop
        {
            get { return m_Loop; }
            set { m_Loop = value; }
        }

        public bool playOnAwake
        {
            get { return m_PlayOnAwake; }
            set { m_PlayOnAwake = value; }
        }

        public AudioMixerGroup outputAudioMixerGroup
        {
            get { return m_OutputAudioMixerGroup; }
            set { m_OutputAudioMixerGroup = value; }
        }

        public void Play()
        {
        }

        public void Stop()
        {
        }

        public void PlayOneShot(AudioClip clip, float volumeScale)
        {
        }
    }
}

namespace UnityEngine.Audio
{
    // Keeps the exposed parameters the game sets (e.g. "Volume_BGM" in dB).
    public class AudioMixer : Object
    {
        [NonSerialized] private Dictionary<string, float> m_Floats = new Dictionary<string, float>();

        public bool SetFloat(string name, float value)
        {
            m_Floats[name] = value;
            return true;
        }

        // Stand-in read-back (the engine's form): false for a name never set.
        public bool GetFloat(string name, out float value)
        {
            return m_Floats.TryGetValue(name, out value);
        }
    }

    public class AudioMixerGroup : Object
    {
        private AudioMixer m_AudioMixer;

        // The setter is stand-in only, for the host to wire a group to its mixer.
        public AudioMixer audioMixer
        {
            get { return m_AudioMixer; }
            set { m_AudioMixer = value; }
        }
    }

    public class AudioMixerSnapshot : Object
    {
        public void TransitionTo(float timeToReach)
        {
        }
    }
}
