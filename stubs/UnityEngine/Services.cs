// Plain stand-in for the Unity engine, not Unity: saved prefs, time, input, the application, the
// log, and AndroidJavaObject, which stands in for the native Android ad-mediation library.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    /// <summary>Kept in a file, so that they survive a restart of the program.</summary>
    public static class PlayerPrefs
    {
        static string file;
        static Dictionary<string, int> values;

        public static string path
        {
            get { return file; }
            set
            {
                file = value;
                values = File.Exists(value)
                    ? File.ReadAllLines(value).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]))
                    : new Dictionary<string, int>();
            }
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            return values.TryGetValue(key, out int v) ? v : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            values[key] = value;
        }

        public static void Save()
        {
            File.WriteAllLines(file, values.Select(p => p.Key + "=" + p.Value));
        }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
    }

    public enum KeyCode
    {
        None,
        Escape
    }

    public static class Input
    {
        internal static KeyCode down;

        public static bool GetKeyDown(KeyCode key)
        {
            return down == key;
        }
    }

    public static class Application
    {
        public static string unityVersion { get { return "stand-in"; } }

        public static void OpenURL(string url)
        {
            Debug.Log("OpenURL " + url);
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    /// <summary>Stands in for the native library's object: each call is shown with its arguments.</summary>
    public class AndroidJavaObject
    {
        public AndroidJavaObject(string className, params object[] args)
        {
            Debug.Log("native: new " + className + "(" + string.Join(", ", args) + ")");
        }

        public void Call(string methodName, params object[] args)
        {
            Debug.Log("native: " + methodName + "(" + string.Join(", ", args) + ")");
        }
    }
}
