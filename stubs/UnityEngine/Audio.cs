// Stand-ins for Unity's audio: an AudioSource prints the clip it plays, with the volume of its mixer
// group when that is lowered; an AudioMixer keeps the floats set on it; a snapshot's TransitionTo
// moves the mixer to the snapshot's values over game time.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine.Audio;

namespace UnityEngine
{
    public class AudioSource : Behaviour
    {
        public AudioClip clip { get; set; }

        public AudioMixerGroup outputAudioMixerGroup { get; set; }

        public void Play()
        {
            string line = "AudioSource.Play: " + (clip == null ? "no clip" : clip.name);
            if (outputAudioMixerGroup != null && outputAudioMixerGroup.audioMixer.GetFloat(outputAudioMixerGroup.volumeParameter, out float volume) && volume < 0)
            {
                line += " at " + volume.ToString(CultureInfo.InvariantCulture) + " dB";
            }
            Debug.Log(line);
        }
    }
}

namespace UnityEngine.Audio
{
    public class AudioMixer : Object
    {
        internal static readonly List<AudioMixer> transitions = new List<AudioMixer>();

        private readonly Dictionary<string, float> floats = new Dictionary<string, float>();
        private Dictionary<string, float> from;
        private Dictionary<string, float> to;
        private double start;
        private double duration;

        public AudioMixer(string name)
        {
            this.name = name;
        }

        public bool SetFloat(string name, float value)
        {
            floats[name] = value;
            return true;
        }

        public bool GetFloat(string name, out float value)
        {
            return floats.TryGetValue(name, out value);
        }

        internal void BeginTransition(Dictionary<string, float> target, float seconds)
        {
            from = target.Keys.ToDictionary(k => k, k => floats.TryGetValue(k, out float v) ? v : target[k]);
            to = target;
            start = Player.time;
            duration = Math.Max(seconds, 0);
            transitions.Remove(this);
            transitions.Add(this);
            Advance(Player.time);
        }

        /// <summary>Moves every mixer in transition to where it is at that game time.</summary>
        internal static void Advance(double now)
        {
            foreach (var mixer in transitions.ToArray())
            {
                double t = mixer.duration <= 0 ? 1 : Math.Min(1, (now - mixer.start) / mixer.duration);
                foreach (var pair in mixer.to)
                {
                    mixer.floats[pair.Key] = (float)(mixer.from[pair.Key] + (pair.Value - mixer.from[pair.Key]) * t);
                }
                if (t >= 1)
                {
                    transitions.Remove(mixer);
                }
            }
        }
    }

    public class AudioMixerGroup : Object
    {
        /// <summary>Made by the host: the mixer's exposed parameter that holds this group's volume.</summary>
        public AudioMixerGroup(AudioMixer audioMixer, string name, string volumeParameter)
        {
            this.audioMixer = audioMixer;
            this.name = name;
            this.volumeParameter = volumeParameter;
        }

        public AudioMixer audioMixer { get; }

        internal string volumeParameter { get; }
    }

    public class AudioMixerSnapshot : Object
    {
        private readonly Dictionary<string, float> values;

        /// <summary>Made by the host: the mixer's float values in this snapshot.</summary>
        public AudioMixerSnapshot(AudioMixer audioMixer, string name, Dictionary<string, float> values)
        {
            this.audioMixer = audioMixer;
            this.name = name;
            this.values = values;
        }

        public AudioMixer audioMixer { get; }

        public void TransitionTo(float timeToReach)
        {
            audioMixer.BeginTransition(values, timeToReach);
        }
    }
}
