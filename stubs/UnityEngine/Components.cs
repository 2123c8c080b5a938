// Plain stand-in for the Unity engine, not Unity: the built-in components and assets the game uses.
// What a player would see or hear is printed through Debug.Log.
using System;
using System.Linq;

namespace UnityEngine
{
    public class Camera : Component
    {
        /// <summary>The active camera tagged MainCamera.</summary>
        public static Camera main
        {
            get { return Object.FindObjectsOfType<Camera>().FirstOrDefault(c => c.CompareTag("MainCamera")); }
        }
    }

    public class Collider : Component
    {
    }

    public class BoxCollider : Collider
    {
    }

    public class Renderer : Component
    {
        public bool enabled = true;
    }

    public class Animator : Component
    {
        /// <summary>The state last played.</summary>
        public string state;

        public void Play(string stateName)
        {
            state = stateName;
            Debug.Log(name + " animator plays " + stateName);
        }
    }

    public class AudioClip : Object
    {
        /// <summary>Seconds a one-shot of this clip keeps its source busy.</summary>
        public float length;
    }

    public class AudioSource : Component
    {
        public AudioClip clip;
        bool playing;
        double oneShotEnd;

        public bool isPlaying { get { return playing || Engine.time < oneShotEnd; } }

        public void Play()
        {
            playing = true;
            Debug.Log(name + " plays " + clip.name);
        }

        public void Pause()
        {
            playing = false;
            Debug.Log(name + " paused");
        }

        public void PlayOneShot(AudioClip clip)
        {
            oneShotEnd = Engine.time + clip.length;
            Debug.Log(name + " plays " + clip.name);
        }
    }

    public class Sprite : Object
    {
    }

    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header)
        {
        }
    }

    public class TooltipAttribute : Attribute
    {
        public TooltipAttribute(string tooltip)
        {
        }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute
    {
        public readonly Type type;

        public RequireComponent(Type type)
        {
            this.type = type;
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }

    public class Image : Component
    {
        public Sprite sprite;
    }
}
