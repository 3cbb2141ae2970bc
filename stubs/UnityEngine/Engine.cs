// Stand-in for the Unity player loop, played by the host (the example or a test): it keeps the
// world's objects, sends the scripts their messages by name, runs frames of a fixed length, loads
// scenes through the host's builders and takes the host's taps, key presses and clicks.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.UI;

namespace UnityEngine
{
    public static class Engine
    {
        public const float FrameLength = 0.02f;

        internal class Invocation
        {
            public readonly string method;
            public double due;
            public readonly float rate;
            public Invocation(string method, double due, float rate) { this.method = method; this.due = due; this.rate = rate; }
        }

        static readonly List<GameObject> world = new List<GameObject>();
        static readonly List<(Object obj, double due)> doomed = new List<(Object, double)>();
        static readonly List<(string obj, string method, string arg)> answers = new List<(string, string, string)>();
        static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
        static int building;
        static int? sceneToLoad;

        /// <summary>The host's builder for each scene index: it creates that scene's objects.</summary>
        public static readonly Dictionary<int, Action> Scenes = new Dictionary<int, Action>();

        /// <summary>Exceptions that scripts threw from their messages (Unity logs them and goes on).</summary>
        public static readonly List<Exception> Errors = new List<Exception>();

        public static int ActiveScene { get; private set; }
        public static bool Quit { get; internal set; }
        internal static event Action<float> Ticked;

        /// <summary>Empties the world, PlayerPrefs and the clocks: a fresh start for the host.</summary>
        public static void Reset()
        {
            foreach (var go in world) go.destroyed = true;
            world.Clear();
            doomed.Clear();
            answers.Clear();
            Errors.Clear();
            sceneToLoad = null;
            building = 0;
            Quit = false;
            PlayerPrefs.DeleteAll();
            Time.Reset();
            Input.Reset();
            Physics.Reset();
            DG.Tweening.DOTween.KillAll();
            AndroidActivity.Reset();
            Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        }

        /// <summary>Loads a scene at once, as the player does with the first scene.</summary>
        public static void Start(int scene)
        {
            Load(scene, false);
        }

        internal static void Register(GameObject go) { world.Add(go); }

        internal static IEnumerable<GameObject> Live() { return world.Where(g => !g.destroyed).ToArray(); }

        static IEnumerable<MonoBehaviour> Behaviours()
        {
            return world.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<MonoBehaviour>())
                .Where(b => b.enabled && !b.destroyed).ToArray();
        }

        static IEnumerable<GameObject> Roots() { return Live().Where(g => g.transform.parent == null); }

        /// <summary>Gives Awake, then OnApplicationPause(false), to behaviours of an active hierarchy that have not had it.</summary>
        internal static void Awaken(GameObject go)
        {
            if (building > 0) return;
            foreach (var mb in go.components.OfType<MonoBehaviour>().ToArray())
            {
                if (mb.awoken || mb.destroyed || !go.activeInHierarchy) continue;
                mb.awoken = true;
                Call(mb, "Awake", null);
                Call(mb, "OnApplicationPause", false);
            }
            foreach (var child in go.transform.children.ToArray())
            {
                if (child.gameObject.activeInHierarchy) Awaken(child.gameObject);
            }
        }

        static MethodInfo Find(Type type, string name, int args)
        {
            var key = (type, name, args);
            if (methods.TryGetValue(key, out var found)) return found;
            for (var t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(m => m.Name == name && m.GetParameters().Length == args);
                if (found != null) break;
            }
            return methods[key] = found;
        }

        /// <summary>Calls a message on one behaviour, with or without its one argument.</summary>
        internal static void Call(MonoBehaviour mb, string name, object value)
        {
            var m = (value != null ? Find(mb.GetType(), name, 1) : null) ?? Find(mb.GetType(), name, 0);
            if (m == null) return;
            try
            {
                m.Invoke(mb, m.GetParameters().Length == 1 ? new[] { value } : null);
            }
            catch (TargetInvocationException e)
            {
                Errors.Add(e.InnerException);
                Console.Error.WriteLine(e.InnerException);
            }
        }

        static void Broadcast(string name, object value = null)
        {
            foreach (var mb in Behaviours()) Call(mb, name, value);
        }

        /// <summary>Unity's UnitySendMessage from the Android side: delivered at the next frame.</summary>
        public static void UnitySendMessage(string obj, string method, string arg)
        {
            answers.Add((obj, method, arg));
        }

        internal static void ScheduleDestroy(Object obj, float t)
        {
            doomed.Add((obj, Time.time + t));
        }

        /// <summary>
        /// Unlike Unity, destroying an object here sends no OnDisable or OnDestroy to its
        /// behaviours. This holds for a GameObject, for its children and for a single component.
        /// </summary>
        static void DestroyNow(Object obj)
        {
            if (obj.destroyed) return;
            if (obj is GameObject go)
            {
                foreach (var child in go.transform.children.ToArray()) DestroyNow(child.gameObject);
                go.transform.SetParent(null, false);
                go.destroyed = true;
                foreach (var c in go.components) c.destroyed = true;
                world.Remove(go);
            }
            else if (obj is Component c)
            {
                c.destroyed = true;
                c.gameObject.components.Remove(c);
            }
            else
            {
                obj.destroyed = true;
            }
        }

        internal static void LoadLater(int scene) { sceneToLoad = scene; }

        static void Load(int scene, bool announce)
        {
            foreach (var root in Roots().Where(r => !r.keep).ToArray()) DestroyNow(root);
            ActiveScene = scene;
            building++;
            try
            {
                // A scene index with no builder in Scenes throws KeyNotFoundException here, after
                // the old scene's objects are already gone. Unity instead logs an error and loads
                // nothing.
                Scenes[scene]();
            }
            finally
            {
                building--;
            }
            foreach (var root in Roots().ToArray())
            {
                if (root.activeInHierarchy) Awaken(root);
            }
            if (announce) Broadcast("OnLevelWasLoaded", scene);
        }

        /// <summary>One frame: Start, the Android side's answers, FixedUpdate and physics, Update, tweens, coroutines and invokes, then the end of the frame.</summary>
        public static void Frame()
        {
            Input.NextFrame();
            Time.Advance(FrameLength);
            MonoBehaviour[] fresh;
            while ((fresh = Behaviours().Where(b => b.awoken && !b.started).ToArray()).Length > 0)
            {
                foreach (var mb in fresh)
                {
                    mb.started = true;
                    Call(mb, "Start", null);
                }
            }
            var now = answers.ToArray();
            answers.Clear();
            foreach (var a in now) GameObject.Find(a.obj)?.SendMessage(a.method, a.arg);
            if (Time.timeScale > 0)
            {
                // Every frame lasts exactly FrameLength, which is Unity's default fixed timestep,
                // so FixedUpdate and the physics step run at most once per frame here. Unity may
                // run none or several fixed steps in one frame, depending on how long the frame
                // took.
                Broadcast("FixedUpdate");
                Physics.Step(Time.deltaTime);
            }
            Broadcast("Update");
            Ticked?.Invoke(Time.deltaTime);
            RunRoutines();
            foreach (var d in doomed.Where(d => d.due <= Time.time + 1e-6).ToArray())
            {
                doomed.Remove(d);
                DestroyNow(d.obj);
            }
            if (sceneToLoad.HasValue)
            {
                int scene = sceneToLoad.Value;
                sceneToLoad = null;
                Load(scene, true);
            }
        }

        /// <summary>Runs frames for that many seconds, or until the game quits.</summary>
        public static void Run(float seconds)
        {
            int frames = (int) Math.Round(seconds / FrameLength);
            for (int i = 0; i < frames && !Quit; i++) Frame();
        }

        static void RunRoutines()
        {
            foreach (var mb in world.SelectMany(g => g.components.OfType<MonoBehaviour>()).ToArray())
            {
                if (mb.destroyed) continue;
                foreach (var inv in mb.invokes.ToArray())
                {
                    if (inv.due > Time.time + 1e-6 || !mb.invokes.Contains(inv)) continue;
                    if (inv.rate < 0) mb.invokes.Remove(inv);
                    else inv.due += inv.rate;
                    Call(mb, inv.method, null);
                }
                if (!mb.gameObject.activeInHierarchy)
                {
                    mb.routines.Clear();
                    continue;
                }
                foreach (var c in mb.routines.ToArray())
                {
                    if (!Ready(c) || !mb.routines.Contains(c)) continue;
                    Step(c);
                    if (c.done) mb.routines.Remove(c);
                }
            }
        }

        /// <summary>Unity stops the coroutines of a hierarchy when it is deactivated.</summary>
        internal static void StopRoutines(GameObject go)
        {
            foreach (var mb in go.components.OfType<MonoBehaviour>()) mb.routines.Clear();
            foreach (var child in go.transform.children) StopRoutines(child.gameObject);
        }

        static bool Ready(Coroutine c)
        {
            switch (c.waiting)
            {
                case WaitForSecondsRealtime _: return Time.realtimeSinceStartup + 1e-6 >= c.until;
                case WaitForSeconds _: return Time.time + 1e-6 >= c.until;
                case WWW www: return www.isDone;
                default: return true;
            }
        }

        /// <summary>Runs a coroutine to its next yield and notes what it waits for.</summary>
        internal static void Step(Coroutine c)
        {
            try
            {
                c.done = !c.routine.MoveNext();
            }
            catch (Exception e)
            {
                Errors.Add(e);
                Console.Error.WriteLine(e);
                c.done = true;
            }
            if (c.done) return;
            var y = c.waiting = c.routine.Current;
            if (y is WaitForSecondsRealtime r) c.until = Time.realtimeSinceStartup + r.seconds;
            else if (y is WaitForSeconds s) c.until = Time.time + s.seconds;
        }

        /// <summary>Instantiate: copies a whole hierarchy with its components and their fields.</summary>
        internal static T Copy<T>(T original, Action<Transform> place) where T : Object
        {
            var srcRoot = original as GameObject ?? ((Component) (object) original).gameObject;
            var map = new Dictionary<Object, Object>();
            building++;
            GameObject copy;
            try
            {
                copy = Clone(srcRoot, null, map);
                copy.name = srcRoot.name + "(Clone)";
                foreach (var pair in map) CopyFields(pair.Key, pair.Value, map);
                place?.Invoke(copy.transform);
            }
            finally
            {
                building--;
            }
            if (copy.activeInHierarchy) Awaken(copy);
            return (T) map[original];
        }

        static GameObject Clone(GameObject src, Transform parent, Dictionary<Object, Object> map)
        {
            var dst = new GameObject(src.name) { tag = src.tag };
            dst.SetActive(src.activeSelf);
            map[src] = dst;
            map[src.transform] = dst.transform;
            var st = src.transform;
            var dt = dst.transform;
            if (parent != null) dt.SetParent(parent, false);
            dt.localPosition = st.localPosition;
            dt.localRotation = st.localRotation;
            dt.localScale = st.localScale;
            ((RectTransform) dt).sizeDelta = ((RectTransform) st).sizeDelta;
            foreach (var c in src.components.Skip(1))
            {
                var n = (Component) Activator.CreateInstance(c.GetType(), true);
                dst.Attach(n);
                map[c] = n;
            }
            foreach (var child in st.children) Clone(child.gameObject, dt, map);
            return dst;
        }

        static readonly HashSet<Type> engineBases = new HashSet<Type>
        {
            typeof(Object), typeof(Component), typeof(MonoBehaviour), typeof(GameObject), typeof(Transform), typeof(RectTransform)
        };

        static void CopyFields(Object src, Object dst, Dictionary<Object, Object> map)
        {
            for (var t = src.GetType(); t != null && !engineBases.Contains(t); t = t.BaseType)
            {
                // Unlike Unity, which copies only serialized fields, this copies every instance
                // field of the script's own classes, private and non-serialized ones included.
                // Only delegate fields are left out.
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (typeof(Delegate).IsAssignableFrom(f.FieldType)) continue;
                    f.SetValue(dst, Remap(f.GetValue(src), map));
                }
            }
        }

        /// <summary>
        /// An array comes out as a new array, with each reference into the copied hierarchy
        /// remapped. Any other reference-type value is handed over as is, for example a List, so
        /// the original and the clone share that one instance. Unity's Instantiate would give the
        /// clone its own copy.
        /// </summary>
        static object Remap(object value, Dictionary<Object, Object> map)
        {
            if (value is Object o) return map.TryGetValue(o, out var m) ? m : o;
            if (value is Array a)
            {
                var n = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
                for (int i = 0; i < a.Length; i++) n.SetValue(Remap(a.GetValue(i), map), i);
                return n;
            }
            return value;
        }

        // ---- the host's input ----

        /// <summary>A tap: mouse button 0 down in the next frame, up in the one after.</summary>
        public static void Tap() { Input.Queue(true, false); Input.Queue(false, false); }

        public static void Press() { Input.Queue(true, true); }

        public static void Release() { Input.Queue(false, false); }

        /// <summary>A key press: GetKeyDown in the next frame, GetKeyUp in the one after.</summary>
        public static void PressKey(KeyCode key) { Input.QueueKey(key); }

        /// <summary>A click on a UI button: its onClick runs only while it is enabled and shown.</summary>
        public static bool Click(Button button)
        {
            if (button == null || !button.enabled || !button.gameObject.activeInHierarchy) return false;
            button.onClick.Invoke();
            return true;
        }

        /// <summary>The player leaves the app (true) or comes back (false).</summary>
        public static void Pause(bool paused) { Broadcast("OnApplicationPause", paused); }
    }
}
