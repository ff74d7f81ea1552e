// Stand-in for the Unity engine: audio that only logs what plays, animation states by clip name that log what plays and stops, particle emitters.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class AudioClip : Object
    {
        public float length { get; }
        /// <summary>Made by the host; Unity imports clips as assets.</summary>
        public AudioClip(string name, float length) { this.name = name; this.length = length; }
    }

    public class AudioSource : Behaviour
    {
        float playingUntil = float.MinValue;
        public AudioClip clip { get; set; }
        public float volume { get; set; } = 1f;
        public float minDistance { get; set; } = 1f;
        /// <summary>Logs the clip's name; the source is playing for the clip's length.</summary>
        public void Play()
        {
            Engine.Log("Sound " + clip.name);
            playingUntil = Time.time + clip.length;
        }
        public bool isPlaying => Time.time < playingUntil;
    }

    public class AnimationState
    {
        public float speed { get; set; } = 1f;
        public int layer { get; set; }
        internal bool playing;
    }

    public class Animation : Behaviour
    {
        Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
        /// <summary>Made by the host: a state for a clip of that name.</summary>
        public void AddClip(string name) => states[name] = new AnimationState();
        public AnimationState this[string name] => states.TryGetValue(name, out var s) ? s : null;
        /// <summary>Plays the clip, logging the object and clip, and stops the others on its layer.</summary>
        public bool Play(string animation)
        {
            if (!states.TryGetValue(animation, out var state)) return false;
            foreach (var other in states.Values.Where(s => s.layer == state.layer)) other.playing = false;
            Engine.Log($"Animation {gameObject.name}: {animation} plays");
            return state.playing = true;
        }
        /// <summary>Stops the clip; logs only when it was playing.</summary>
        public void Stop(string name)
        {
            if (!states.TryGetValue(name, out var s) || !s.playing) return;
            s.playing = false;
            Engine.Log($"Animation {gameObject.name}: {name} stopped");
        }
        public bool IsPlaying(string name) => states.TryGetValue(name, out var s) && s.playing;

        internal override void CopyFields(Component from, Dictionary<Object, Object> map)
        {
            base.CopyFields(from, map);
            states = ((Animation)from).states.ToDictionary(p => p.Key, p => new AnimationState { speed = p.Value.speed, layer = p.Value.layer, playing = p.Value.playing });
        }
    }

    public class ParticleEmitter : Component
    {
        public bool emit { get; set; } = true;
    }
}
