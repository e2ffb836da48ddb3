// Stand-in for the Unity engine's built-in components. Physics, cameras, sound and animation are not
// simulated: these keep what they are told, so that the host and its reader can see it.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled = true;
    }

    public class BoxCollider : Collider { }

    public class Renderer : Component
    {
        public bool enabled = true;
        /// <summary>Set by the host, as a camera would see it.</summary>
        public bool isVisible;
    }

    public class SkinnedMeshRenderer : Renderer { }

    public class Animator : Behaviour
    {
        public readonly Dictionary<string, int> integers = new Dictionary<string, int>();
        public readonly List<string> triggers = new List<string>();

        public void SetInteger(string name, int value) => integers[name] = value;
        public void SetTrigger(string name) => triggers.Add(name);
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool isPlaying { get; private set; }
        /// <summary>The last clip played with PlayOneShot.</summary>
        public AudioClip playedOnce { get; private set; }

        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
        public void PlayOneShot(AudioClip clip) => playedOnce = clip;
    }

    public class CanvasGroup : Component
    {
        float _alpha = 1f;
        public float alpha { get => _alpha; set => _alpha = System.Math.Clamp(value, 0f, 1f); }
        public bool interactable = true;
    }

    public class Sprite : Object { }
}
