// Stand-in for Unity's runtime services: Time, Input, Application, PlayerPrefs (in memory), Debug,
// yield instructions and the inspector attributes the scripts carry.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Time
    {
        static double now, real;

        public static float timeScale = 1f;
        public static float deltaTime { get; private set; }
        public static float time { get { return (float) now; } }
        public static float realtimeSinceStartup { get { return (float) real; } }

        internal static void Advance(float frame)
        {
            deltaTime = frame * timeScale;
            now += deltaTime;
            real += frame;
        }

        internal static void Reset()
        {
            now = real = 0;
            timeScale = 1f;
            deltaTime = 0;
        }
    }

    public enum KeyCode { None = 0, Escape = 27 }

    public static class Input
    {
        static readonly Queue<(bool down, bool hold)> mouse = new Queue<(bool, bool)>();
        static readonly Queue<KeyCode> keys = new Queue<KeyCode>();
        static bool held, wasHeld, downNow, upNow;
        static KeyCode keyDown, keyUp, lastKey;

        internal static void Queue(bool down, bool hold) { mouse.Enqueue((down, hold)); }

        internal static void QueueKey(KeyCode key) { keys.Enqueue(key); }

        internal static void Reset()
        {
            mouse.Clear();
            keys.Clear();
            held = wasHeld = downNow = upNow = false;
            keyDown = keyUp = lastKey = KeyCode.None;
        }

        internal static void NextFrame()
        {
            wasHeld = held;
            if (mouse.Count > 0) held = mouse.Dequeue().down;
            downNow = held && !wasHeld;
            upNow = !held && wasHeld;
            keyUp = lastKey;
            keyDown = keys.Count > 0 && lastKey == KeyCode.None ? keys.Dequeue() : KeyCode.None;
            lastKey = keyDown;
        }

        public static bool GetMouseButtonDown(int button) { return button == 0 && downNow; }
        public static bool GetMouseButtonUp(int button) { return button == 0 && upNow; }
        public static bool GetKeyDown(KeyCode key) { return keyDown == key; }
        public static bool GetKeyUp(KeyCode key) { return keyUp == key; }
        public static bool anyKey { get { return held || keyDown != KeyCode.None; } }
        /// <summary>
        /// Counts at most one touch, taken from the held mouse state, unlike Unity, which counts
        /// every finger on the screen.
        /// </summary>
        public static int touchCount { get { return held ? 1 : 0; } }
    }

    public enum RuntimePlatform { Android = 11 }

    public enum NetworkReachability { NotReachable, ReachableViaLocalAreaNetwork }

    public static class Application
    {
        /// <summary>
        /// Always Android in this stub, unlike Unity, which reports the platform the player
        /// actually runs on.
        /// </summary>
        public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
        public static int targetFrameRate = -1;
        /// <summary>
        /// A fixed relative path in this stub, unlike Unity, which gives the full path of the data
        /// folder.
        /// </summary>
        public static string dataPath { get { return "Assets"; } }
        /// <summary>Reachable unless the host cuts the network.</summary>
        public static NetworkReachability internetReachability { get; set; } = NetworkReachability.ReachableViaLocalAreaNetwork;
        /// <summary>
        /// Only sets a flag for the host to read, unlike a Unity player build, which closes the
        /// application.
        /// </summary>
        public static void Quit() { Engine.Quit = true; }
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Values are kept only in memory in this stub, unlike Unity, which writes them to disk.
        /// </summary>
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public static int GetInt(string key, int defaultValue = 0)
        {
            return values.TryGetValue(key, out var v) && v is int i ? i : defaultValue;
        }

        public static void SetInt(string key, int value) { values[key] = value; }

        public static string GetString(string key, string defaultValue = "")
        {
            return values.TryGetValue(key, out var v) && v is string s ? s : defaultValue;
        }

        public static void SetString(string key, string value) { values[key] = value; }
        public static void DeleteAll() { values.Clear(); }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
    }

    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class WaitForSecondsRealtime : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSecondsRealtime(float time) { seconds = time; }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }

    [AttributeUsage(AttributeTargets.Field)]
    public class HideInInspector : Attribute { }

    [AttributeUsage(AttributeTargets.Field)]
    public class RangeAttribute : Attribute
    {
        public RangeAttribute(float min, float max) { }
    }

    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header) { }
    }
}
