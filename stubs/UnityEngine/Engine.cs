// Plain stand-in for the Unity engine, not Unity: the player loop, for the host side (the example
// and the tests). It wakes a built scene, lets game time pass frame by frame, presses keys and quits.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Engine
    {
        const float frameTime = 0.02f;

        /// <summary>Every object of the scene, in the order it was made.</summary>
        public static readonly List<GameObject> objects = new List<GameObject>();

        static readonly List<MonoBehaviour> live = new List<MonoBehaviour>();
        static readonly List<(double due, MonoBehaviour target, string method)> invokes = new List<(double, MonoBehaviour, string)>();
        static bool playing;
        internal static double time;

        /// <summary>An empty scene at time 0; the prefs are read anew from prefsPath.</summary>
        public static void Reset(string prefsPath)
        {
            objects.Clear();
            live.Clear();
            invokes.Clear();
            playing = false;
            time = 0;
            PlayerPrefs.path = prefsPath;
        }

        /// <summary>Loads the built scene: Awake and OnEnable for each active object, parent before children.</summary>
        public static void Play()
        {
            playing = true;
            foreach (GameObject root in objects.Where(o => o.transform.parent == null).ToArray())
            {
                Refresh(root);
            }
        }

        /// <summary>Sends OnEnable or OnDisable (Awake before the first OnEnable) where activity changed.</summary>
        internal static void Refresh(GameObject go)
        {
            if (!playing)
            {
                return;
            }
            foreach (MonoBehaviour m in go.components.OfType<MonoBehaviour>().ToArray())
            {
                bool active = go.activeInHierarchy;
                if (m.enabledNow == active)
                {
                    continue;
                }
                m.enabledNow = active;
                if (active)
                {
                    live.Add(m);
                    if (!m.awoken)
                    {
                        m.awoken = true;
                        m.Send("Awake");
                    }
                    m.Send("OnEnable");
                }
                else
                {
                    live.Remove(m);
                    m.Send("OnDisable");
                }
            }
            foreach (Transform child in go.transform.children.ToArray())
            {
                Refresh(child.gameObject);
            }
        }

        internal static void Invoke(MonoBehaviour target, string method, float delay)
        {
            invokes.Add((time + delay, target, method));
        }

        /// <summary>Lets game time pass, frame by frame.</summary>
        public static void Wait(float seconds)
        {
            for (int n = (int)Math.Ceiling(seconds / frameTime - 1e-4); n > 0; n--)
            {
                Frame();
            }
        }

        /// <summary>A key press that Input.GetKeyDown sees for one frame.</summary>
        public static void PressKey(KeyCode key)
        {
            Input.down = key;
            Frame();
            Input.down = KeyCode.None;
        }

        static void Frame()
        {
            time += frameTime;
            Time.deltaTime = frameTime;
            foreach (MonoBehaviour m in live.ToArray())
            {
                if (!m.started && m.enabledNow)
                {
                    m.started = true;
                    m.Send("Start");
                }
            }
            foreach (MonoBehaviour m in live.ToArray())
            {
                if (m.enabledNow)
                {
                    m.Send("Update");
                }
            }
            while (invokes.Any(v => v.due <= time + 1e-4))
            {
                var next = invokes.Where(v => v.due <= time + 1e-4).OrderBy(v => v.due).First();
                invokes.Remove(next);
                next.target.Send(next.method);
            }
        }

        /// <summary>A message to every active script, such as OnApplicationPause(true).</summary>
        public static void SendToAll(string message, object value = null)
        {
            foreach (MonoBehaviour m in live.ToArray())
            {
                m.Send(message, value);
            }
        }

        /// <summary>Quits as Unity does: OnApplicationQuit, then OnDisable and OnDestroy; the scene is gone.</summary>
        public static void Quit()
        {
            SendToAll("OnApplicationQuit");
            MonoBehaviour[] awake = objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).Where(m => m.awoken).ToArray();
            foreach (MonoBehaviour m in live.ToArray())
            {
                m.enabledNow = false;
                m.Send("OnDisable");
            }
            foreach (MonoBehaviour m in awake)
            {
                m.Send("OnDestroy");
            }
            live.Clear();
            objects.Clear();
            playing = false;
        }
    }
}
