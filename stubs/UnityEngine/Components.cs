// Stand-in for Unity's animation, sprite, audio and particle components: they hold their state and draw or sound nothing.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum AnimatorControllerParameterType { Float = 1, Int = 3, Bool = 4, Trigger = 9 }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        /// <summary>As in Unity, a trigger reads as a set bool.</summary>
        public void SetTrigger(string name) => bools[name] = true;
        public void SetBool(string name, bool value) => bools[name] = value;
        public bool GetBool(string name) => bools.TryGetValue(name, out var value) && value;
    }

    public class Sprite : Object { }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool mute;
        public float pitch = 1;
        /// <summary>The device would sound the clip: the line says so.</summary>
        public void Play() => Debug.Log("Play " + clip + " at " + transform.position);
    }

    public class ParticleSystem : Component
    {
        public float duration = 1;
        float startTime;
        void OnEnable() => startTime = Time.time;
        /// <summary>True for its duration after it goes live.</summary>
        public bool IsAlive(bool withChildren) => Time.time < startTime + duration;
    }
}
