// A plain stand-in for Unity's engine.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        static bool Dead(Object o) { return ReferenceEquals(o, null) || o.destroyed; }
        public static bool operator ==(Object a, Object b) { return Dead(a) ? Dead(b) : !Dead(b) && ReferenceEquals(a, b); }
        public static bool operator !=(Object a, Object b) { return !(a == b); }

        /// <summary>
        /// Only GameObjects can be destroyed in this stub, since the frame loop casts every target
        /// to one; Unity also destroys single components.
        /// </summary>
        public static void Destroy(Object obj, float t = 0) { Application.doomed.Add((obj, Time.time + t)); }
        public static void DontDestroyOnLoad(Object target) { ((GameObject)target).keep = true; }

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            // Copies only this object's own components, field by field, so reference fields stay
            // shared with the original; Unity also clones child objects.
            var go = (GameObject)original.MemberwiseClone();
            go.name += "(Clone)";
            go.components = new List<Component>();
            foreach (var c in ((GameObject)original).components)
            {
                var copy = (Component)c.MemberwiseClone();
                copy.gameObject = go;
                go.components.Add(copy);
                if (copy is Transform) go.transform = (Transform)copy;
            }
            go.transform.position = position;
            go.transform.rotation = rotation;
            Application.objects.Add(go);
            Application.Send(go, "Awake");
            return go;
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public List<Component> components = new List<Component>();
        public Transform transform;
        internal bool keep;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Application.objects.Add(this);
        }

        public T GetComponent<T>() where T : Component { return components.OfType<T>().FirstOrDefault(); }
        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T();
            c.gameObject = this;
            components.Add(c);
            return c;
        }
        public Collider collider { get { return GetComponent<Collider>(); } }
        public AudioSource audio { get { return GetComponent<AudioSource>(); } }
        public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }

        public static GameObject Find(string name) { return Application.objects.Find(o => o.name == name); }
        public static GameObject FindGameObjectWithTag(string tag) { return Application.objects.Find(o => o.tag == tag); }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform { get { return gameObject.transform; } }
        public Collider collider { get { return gameObject.collider; } }
        public AudioSource audio { get { return gameObject.audio; } }
        public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
        public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;
    }

    public static class Time
    {
        /// <summary>
        /// Fixed at 1/30 s per frame here, while Unity measures it each frame.
        /// </summary>
        public static float deltaTime = 1 / 30f;
        public static float time;
    }

    public static class Application
    {
        public static Dictionary<string, Action> levels = new Dictionary<string, Action>();
        public static List<GameObject> objects = new List<GameObject>();
        public static List<string> sounds = new List<string>();
        public static string loadedLevelName;
        public static int targetFrameRate;
        internal static List<(Object obj, float time)> doomed = new List<(Object, float)>();
        static List<(MonoBehaviour owner, IEnumerator routine)> coroutines = new List<(MonoBehaviour, IEnumerator)>();
        static string next;

        public static void LoadLevel(string name) { next = name; }

        public static void Frame()
        {
            Time.time += Time.deltaTime;
            foreach (var b in Behaviours(objects))
                if (b.enabled && !b.started)
                {
                    b.started = true;
                    if (Call(b, "Start") is IEnumerator routine && Run(routine))
                        coroutines.Add((b, routine));
                }
            // FixedUpdate runs once per frame here; Unity runs it on its own fixed step, zero or
            // several times a frame.
            Each("FixedUpdate");
            Physics.Step();
            Each("Update");
            coroutines.RemoveAll(c => c.owner.gameObject.destroyed || !Run(c.routine));
            Each("LateUpdate");
            GUI.drawn.Clear();
            // OnGUI is sent once per frame here; Unity sends it for each GUI event, at least a
            // layout and a repaint pass.
            Each("OnGUI");

            foreach (var d in doomed.Where(d => d.time <= Time.time).ToList())
            {
                doomed.Remove(d);
                Remove((GameObject)d.obj);
            }
            if (next == null) return;
            foreach (var o in objects.Where(o => !o.keep).ToList()) Remove(o);
            int kept = objects.Count;
            loadedLevelName = next;
            next = null;
            levels[loadedLevelName]();
            foreach (var o in objects.Skip(kept).ToList()) Send(o, "Awake");
        }

        static void Remove(GameObject o)
        {
            o.destroyed = true;
            objects.Remove(o);
        }

        static List<MonoBehaviour> Behaviours(IEnumerable<GameObject> from) { return from.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList(); }

        static void Each(string message)
        {
            foreach (var b in Behaviours(objects))
                if (b.enabled && b.started) Call(b, message);
        }

        internal static void Send(GameObject o, string message, params object[] args)
        {
            foreach (var b in Behaviours(new[] { o })) Call(b, message, args);
        }

        static object Call(MonoBehaviour b, string message, params object[] args)
        {
            var m = b.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            return m == null ? null : Try(() => m.Invoke(b, args));
        }

        static bool Run(IEnumerator routine) { return Try(() => routine.MoveNext()) is true; }

        static object Try(Func<object> f)
        {
            try { return f(); }
            catch (Exception e)
            {
                if (e is TargetInvocationException) e = e.InnerException;
                Console.WriteLine(e.GetType().Name + ": " + e.Message);
                return null;
            }
        }
    }
}
