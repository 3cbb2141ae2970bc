// Stand-in for Unity's object model (UnityEngine.Object, GameObject, Component, Behaviour,
// MonoBehaviour): plain C# objects kept in the Engine's world, with Unity's rules for activity,
// messages, copies and destruction as far as the game's scripts rely on them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        string m_name = "";
        internal bool destroyed;

        public virtual string name { get { return m_name; } set { m_name = value; } }

        // Like Unity, a destroyed object compares equal to null.
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = ReferenceEquals(a, null) || a.destroyed;
            bool bNull = ReferenceEquals(b, null) || b.destroyed;
            if (aNull || bNull) return aNull && bNull;
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) { return !(a == b); }

        public override string ToString() { return name; }

        public static T Instantiate<T>(T original) where T : Object
        {
            return Engine.Copy(original, null);
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            return Engine.Copy(original, t => { t.position = position; t.rotation = rotation; });
        }

        public static void Destroy(Object obj, float t = 0f)
        {
            if (obj != null) Engine.ScheduleDestroy(obj, t);
        }

        public static void DontDestroyOnLoad(Object target)
        {
            var go = target as GameObject ?? (target as Component)?.gameObject;
            if (go != null) go.transform.root.gameObject.keep = true;
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            return Engine.Live().Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<T>().FirstOrDefault();
        }
    }

    public class Component : Object
    {
        internal GameObject go;

        public GameObject gameObject { get { return go; } }
        public Transform transform { get { return go.transform; } }
        public string tag { get { return go.tag; } set { go.tag = value; } }
        public override string name { get { return go.name; } set { go.name = value; } }

        public T GetComponent<T>() { return go.GetComponent<T>(); }
        public T[] GetComponents<T>() { return go.GetComponents<T>(); }
        public void SendMessage(string methodName, object value = null) { go.SendMessage(methodName, value); }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class Coroutine : YieldInstruction
    {
        internal IEnumerator routine;
        internal bool done;
        internal object waiting;
        internal double until;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;
        internal readonly List<Coroutine> routines = new List<Coroutine>();
        internal readonly List<Engine.Invocation> invokes = new List<Engine.Invocation>();

        /// <summary>
        /// Unity refuses to start a coroutine on an inactive object and logs an error. Here the
        /// coroutine runs to its first yield anyway, and the next frame's routine pass drops
        /// whatever is left of it.
        /// </summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var c = new Coroutine { routine = routine };
            routines.Add(c);
            // Unity runs a coroutine up to its first yield at once.
            Engine.Step(c);
            if (c.done) routines.Remove(c);
            return c;
        }

        public void Invoke(string methodName, float time) { invokes.Add(new Engine.Invocation(methodName, Time.time + time, -1)); }

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            invokes.Add(new Engine.Invocation(methodName, Time.time + time, repeatRate));
        }

        public void CancelInvoke(string methodName) { invokes.RemoveAll(i => i.method == methodName); }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute
    {
        public Type m_Type0;
        public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool keep;
        bool m_active = true;

        public string tag = "Untagged";

        public GameObject() : this("New Game Object") { }

        public GameObject(string name, params Type[] types)
        {
            this.name = name;
            // Every object gets a RectTransform, so UI and scene objects are built alike.
            Attach(new RectTransform());
            Engine.Register(this);
            foreach (var t in types) AddComponent(t);
        }

        public Transform transform { get { return (Transform) components[0]; } }
        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get { return m_active; } }

        public bool activeInHierarchy
        {
            get { return m_active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            // Switching activity here sends no OnEnable or OnDisable, which Unity does send.
            // Deactivating only stops the coroutines of the hierarchy.
            if (m_active == value) return;
            m_active = value;
            if (value && activeInHierarchy) Engine.Awaken(this);
            if (!value) Engine.StopRoutines(this);
        }

        internal void Attach(Component c)
        {
            c.go = this;
            components.Add(c);
        }

        public T AddComponent<T>() where T : Component { return (T) AddComponent(typeof(T)); }

        public Component AddComponent(Type type)
        {
            foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
            {
                if (GetComponent(r.m_Type0) == null) AddComponent(r.m_Type0);
            }
            var c = (Component) Activator.CreateInstance(type, true);
            Attach(c);
            if (activeInHierarchy) Engine.Awaken(this);
            return c;
        }

        public T GetComponent<T>() { return components.Where(c => !c.destroyed).OfType<T>().FirstOrDefault(); }

        public Component GetComponent(Type type) { return components.FirstOrDefault(c => !c.destroyed && type.IsInstanceOfType(c)); }

        public T[] GetComponents<T>() { return components.Where(c => !c.destroyed).OfType<T>().ToArray(); }

        /// <summary>Calls the method of that name on every behaviour of this object.</summary>
        public void SendMessage(string methodName, object value = null)
        {
            // With its default options, Unity's SendMessage logs an error when no behaviour of the
            // object has a method of that name. Here such a message simply does nothing.
            if (!activeInHierarchy) return;
            foreach (var mb in components.OfType<MonoBehaviour>().ToArray())
            {
                Engine.Call(mb, methodName, value);
            }
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            return Engine.Live().FirstOrDefault(g => g.tag == tag && g.activeInHierarchy);
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            return Engine.Live().Where(g => g.tag == tag && g.activeInHierarchy).ToArray();
        }

        public static GameObject Find(string name)
        {
            return Engine.Live().FirstOrDefault(g => g.name == name && g.activeInHierarchy);
        }
    }
}
