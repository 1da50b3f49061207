// Stand-in for the Unity engine's object model and player loop (Object, GameObject, Component,
// Transform, Behaviour, MonoBehaviour), so that the game's scripts run without Unity. Engine is
// the host's side of it: scene builders by build index, frames, contacts and the log.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;

        public virtual string name { get; set; }

        /// <summary>
        /// Destruction takes effect at once and no OnDisable or OnDestroy is called, unlike Unity,
        /// which defers destruction to the end of the frame and calls both.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (obj is GameObject go)
            {
                go.transform.parent = null;
                Engine.Remove(go);
            }
            else if (obj is Component c)
            {
                c.gameObject.components.Remove(c);
                c.destroyed = true;
            }
        }

        /// <summary>
        /// The copy keeps the source's name and copies every field, non-serialized ones included,
        /// unlike Unity, which adds "(Clone)" to the name and copies only serialized fields.
        /// </summary>
        public static T Instantiate<T>(T original) where T : Object
        {
            GameObject source = original as GameObject ?? ((Component)(Object)original).gameObject;
            var clones = new Dictionary<Object, Object>();
            GameObject copy = Engine.Clone(source, clones);
            foreach (Component c in clones.Values.OfType<Component>())
                Engine.Remap(c, clones);
            if (copy.activeInHierarchy)
                Engine.Wake(copy);
            return (T)clones[original];
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            return Engine.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).OfType<T>().FirstOrDefault();
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        bool active = true;

        public string tag = "Untagged";

        public GameObject(string name = "New Game Object")
        {
            this.name = name;
            transform = new Transform { owner = this };
            components.Add(transform);
            Engine.objects.Add(this);
        }

        public Transform transform { get; }
        public GameObject gameObject => this;
        public bool activeSelf => active;
        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        /// <summary>
        /// Deactivating calls no OnDisable in this stub, unlike Unity.
        /// </summary>
        public void SetActive(bool value)
        {
            bool was = activeInHierarchy;
            active = value;
            if (!was && activeInHierarchy && !Engine.building)
                Engine.Wake(this);
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public T[] GetComponents<T>() => components.OfType<T>().ToArray();

        public T GetComponentInChildren<T>()
        {
            if (!activeInHierarchy)
                return default;
            return components.OfType<T>().Concat(transform.children.Select(t => t.gameObject.GetComponentInChildren<T>()).Where(c => c != null)).FirstOrDefault();
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            var c = (Component)Activator.CreateInstance(type);
            c.owner = this;
            components.Add(c);
            if (c is MonoBehaviour m && activeInHierarchy && !Engine.building)
                Engine.Wake(m);
            return c;
        }

        public void SendMessage(string methodName, object value = null)
        {
            if (!Engine.Send(this, methodName, value))
                Debug.Log("SendMessage " + methodName + " has no receiver!");
        }

        /// <summary>
        /// Compares the whole name only, unlike Unity, which treats a name containing '/' as a path
        /// through the hierarchy.
        /// </summary>
        public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
        /// <summary>
        /// A tag that is not defined gives null in this stub, unlike Unity, which throws.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag) => Engine.objects.FirstOrDefault(o => o.tag == tag && o.activeInHierarchy);
    }

    public class Component : Object
    {
        internal GameObject owner;

        public GameObject gameObject => owner;
        public Transform transform => owner.transform;
        public string tag { get => owner.tag; set => owner.tag = value; }
        public override string name { get => owner.name; set => owner.name = value; }

        public T GetComponent<T>() => owner.GetComponent<T>();
    }

    public class Transform : Component
    {
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();

        public Vector3 localPosition { get; set; }
        public Quaternion localRotation { get; set; } = Quaternion.identity;

        public Vector3 position
        {
            get => parent == null ? localPosition : parent.position + parent.rotation * localPosition;
            set => localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position);
        }

        public Quaternion rotation
        {
            get => parent == null ? localRotation : parent.rotation * localRotation;
            set => localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value;
        }

        public Vector3 forward => rotation * Vector3.forward;

        public Transform parent
        {
            get => parentTransform;
            set
            {
                Vector3 p = position;
                Quaternion r = rotation;
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
                position = p;
                rotation = r;
            }
        }

        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];
    }

    public class Behaviour : Component
    {
        bool isEnabled = true;

        public bool enabled
        {
            get => isEnabled;
            // Disabling calls no OnDisable in this stub, unlike Unity.
            set
            {
                bool was = isEnabled;
                isEnabled = value;
                if (!was && value && this is MonoBehaviour m && m.awoken && gameObject.activeInHierarchy)
                    Engine.Call(m, "OnEnable");
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public void Invoke(string methodName, float time) => Engine.invokes.Add((this, methodName, Engine.now + time));

        public void CancelInvoke(string methodName) => Engine.invokes.RemoveAll(i => i.owner == this && i.method == methodName);

        public Coroutine StartCoroutine(string methodName) => StartCoroutine((IEnumerator)Engine.Call(this, methodName));

        /// <summary>
        /// The routine starts even on an inactive object, unlike Unity, which logs an error and
        /// does not run it.
        /// </summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var c = new Coroutine { owner = this, routine = routine };
            Engine.Step(c);
            return c;
        }
    }

    public class YieldInstruction
    {
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal int frame;
        internal double since;
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public class AsyncOperation : YieldInstruction
    {
        public bool allowSceneActivation = true;
        public bool isDone { get; internal set; }
    }

    /// <summary>
    /// The engine's player loop, run by the host: a frame is 1/60 s of scaled time.
    /// </summary>
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<(MonoBehaviour owner, string method, double due)> invokes = new List<(MonoBehaviour, string, double)>();
        internal static readonly List<(int index, bool additive, AsyncOperation operation)> loads = new List<(int, bool, AsyncOperation)>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly Dictionary<int, Action> scenes = new Dictionary<int, Action>();
        static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
        internal static bool building;
        internal static double now;
        static int frame;
        static string lastMessage;
        static int repeats;

        /// <summary>Set by Application.Quit: the host ends its run.</summary>
        public static bool Quit;

        /// <summary>Exceptions thrown by scripts, logged as the Unity console does.</summary>
        public static int Errors;

        public static IEnumerable<GameObject> Objects => objects;

        public static void Register(int buildIndex, Action build) => scenes[buildIndex] = build;

        /// <summary>A fresh start of the app: no scenes, objects, saved prefs or pending work.</summary>
        public static void Reset()
        {
            objects.Clear();
            invokes.Clear();
            loads.Clear();
            coroutines.Clear();
            now = frame = Errors = 0;
            Quit = false;
            lastMessage = null;
            Time.timeScale = 1;
            AudioListener.volume = 1;
            PlayerPrefs.DeleteAll();
            Input.Reset();
            Social.Reset();
            Application.platform = RuntimePlatform.Android;
            Application.systemLanguage = Application.MachineLanguage();
            SystemInfo.systemMemorySize = SystemInfo.MachineMemory();
        }

        public static void Run(float seconds)
        {
            for (int i = (int)Math.Round(seconds * 60); i > 0; i--)
                Frame();
        }

        public static void Frame()
        {
            frame++;
            // Every frame lasts a fixed 1/60 s times timeScale, unlike Unity, where deltaTime is
            // the measured time of the previous frame.
            Time.deltaTime = Time.timeScale / 60f;
            now += Time.deltaTime;
            Input.NextFrame();

            foreach (var load in loads.ToList())
            {
                if (load.operation != null && !load.operation.allowSceneActivation)
                    break;
                loads.Remove(load);
                Load(load.index, load.additive);
                if (load.operation != null)
                    load.operation.isDone = true;
            }

            foreach (MonoBehaviour b in Behaviours())
                if (!b.started && Live(b))
                {
                    b.started = true;
                    Call(b, "Start");
                }
            foreach (MonoBehaviour b in Behaviours())
                if (b.started && Live(b))
                    Call(b, "Update");

            while (invokes.Any(i => i.due <= now + 1e-6))
            {
                var due = invokes.OrderBy(i => i.due).First();
                invokes.Remove(due);
                if (!due.owner.destroyed)
                    Call(due.owner, due.method);
            }

            foreach (Coroutine c in coroutines.ToList())
            {
                if (c.owner.destroyed || !c.owner.gameObject.activeInHierarchy)
                    coroutines.Remove(c);
                else if (c.frame < frame && (c.routine.Current is WaitForSeconds w ? now + 1e-6 >= c.since + w.seconds : !(c.routine.Current is AsyncOperation op) || op.isDone))
                    Step(c);
            }
        }

        /// <summary>A physics contact: the message goes to both objects, each with the other's collider or collision.</summary>
        public static bool Contact(string message, GameObject a, GameObject b)
        {
            Collider ca = a.GetComponent<Collider>(), cb = b.GetComponent<Collider>();
            if (ca == null || cb == null || !a.activeInHierarchy || !b.activeInHierarchy)
                return false;
            bool collision = message.StartsWith("OnCollision");
            Send(a, message, collision ? new Collision(b) : (object)cb);
            Send(b, message, collision ? new Collision(a) : (object)ca);
            return true;
        }

        /// <summary>Prints the message held back while it repeats, with its count.</summary>
        public static void FlushLog()
        {
            if (lastMessage != null)
                Console.WriteLine(repeats > 1 ? lastMessage + " (x" + repeats + ")" : lastMessage);
            lastMessage = null;
        }

        internal static void Log(string message)
        {
            if (message == lastMessage)
            {
                repeats++;
                return;
            }
            FlushLog();
            lastMessage = message;
            repeats = 1;
        }

        static IEnumerable<MonoBehaviour> Behaviours() => objects.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();

        static bool Live(MonoBehaviour b) => !b.destroyed && b.enabled && b.gameObject.activeInHierarchy;

        static void Load(int index, bool additive)
        {
            if (!scenes.TryGetValue(index, out Action build))
            {
                Debug.Log("Scene with build index " + index + " couldn't be loaded");
                return;
            }
            if (!additive)
                foreach (GameObject o in objects.ToList())
                    Remove(o);
            int first = objects.Count;
            building = true;
            try
            {
                build();
            }
            finally
            {
                building = false;
            }
            foreach (GameObject o in objects.Skip(first).Where(o => o.transform.parent == null && o.activeSelf).ToList())
                Wake(o);
        }

        internal static void Remove(GameObject o)
        {
            foreach (Transform t in o.transform.children.ToList())
                Remove(t.gameObject);
            o.destroyed = true;
            o.components.ForEach(c => c.destroyed = true);
            objects.Remove(o);
        }

        /// <summary>Awake once and OnEnable for the scripts of an object that has become active, and of its active children.</summary>
        internal static void Wake(GameObject o)
        {
            foreach (MonoBehaviour b in o.components.OfType<MonoBehaviour>().ToList())
                Wake(b);
            foreach (Transform t in o.transform.children.ToList())
                if (t.gameObject.activeSelf)
                    Wake(t.gameObject);
        }

        internal static void Wake(MonoBehaviour b)
        {
            if (!b.awoken)
            {
                b.awoken = true;
                Call(b, "Awake");
            }
            if (b.enabled && !b.destroyed)
                Call(b, "OnEnable");
        }

        static MethodInfo Method(MonoBehaviour b, string name, int arguments)
        {
            var key = (b.GetType(), name, arguments);
            if (!methods.TryGetValue(key, out MethodInfo found))
            {
                for (Type t = b.GetType(); found == null && t != typeof(MonoBehaviour); t = t.BaseType)
                    found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(m => m.Name == name && m.GetParameters().Length <= arguments);
                methods[key] = found;
            }
            return found;
        }

        internal static object Call(MonoBehaviour b, string name, object argument = null)
        {
            MethodInfo m = Method(b, name, argument == null ? 0 : 1);
            if (m == null)
                return null;
            try
            {
                return m.Invoke(b, m.GetParameters().Length == 0 ? null : new[] { argument });
            }
            catch (TargetInvocationException e)
            {
                Errors++;
                Log(e.InnerException.GetType().Name + ": " + e.InnerException.Message + " (" + b.GetType().Name + "." + name + ")");
                return null;
            }
        }

        internal static bool Send(GameObject o, string name, object argument)
        {
            bool received = false;
            foreach (MonoBehaviour b in o.components.OfType<MonoBehaviour>().ToList())
                if (Method(b, name, argument == null ? 0 : 1) != null)
                {
                    received = true;
                    Call(b, name, argument);
                }
            return received;
        }

        internal static void Step(Coroutine c)
        {
            coroutines.Remove(c);
            if (c.routine == null || !c.routine.MoveNext())
                return;
            c.frame = frame;
            c.since = now;
            coroutines.Add(c);
        }

        internal static GameObject Clone(GameObject source, Dictionary<Object, Object> clones)
        {
            var copy = new GameObject(source.name) { tag = source.tag };
            copy.SetActive(source.activeSelf);
            copy.transform.localPosition = source.transform.localPosition;
            copy.transform.localRotation = source.transform.localRotation;
            clones[source] = copy;
            clones[source.transform] = copy.transform;
            foreach (Component c in source.components.Skip(1))
            {
                var m = (Component)typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(c, null);
                m.owner = copy;
                if (m is MonoBehaviour b)
                    b.awoken = b.started = false;
                copy.components.Add(m);
                clones[c] = m;
            }
            foreach (Transform t in source.transform.children)
                Clone(t.gameObject, clones).transform.parent = copy.transform;
            return copy;
        }

        /// <summary>Points a clone's references to objects inside the cloned hierarchy at their clones.</summary>
        internal static void Remap(Component c, Dictionary<Object, Object> clones)
        {
            if (c is Transform)
                return;
            // Only fields holding an Object or an Object array are remapped, unlike Unity, which
            // also remaps references inside serialized lists.
            foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
            {
                if (f.GetValue(c) is Object o && clones.TryGetValue(o, out Object clone))
                    f.SetValue(c, clone);
                else if (f.GetValue(c) is Object[] array && array.Any(x => x != null && clones.ContainsKey(x)))
                {
                    var copy = (Object[])array.Clone();
                    for (int i = 0; i < copy.Length; i++)
                        if (copy[i] != null && clones.TryGetValue(copy[i], out Object x))
                            copy[i] = x;
                    f.SetValue(c, copy);
                }
            }
        }
    }
}
