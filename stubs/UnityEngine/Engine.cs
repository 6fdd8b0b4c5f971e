// Stand-in for the Unity engine: the frame loop, messages, coroutines and invokes, Instantiate, time,
// input and PlayerPrefs. Engine is the small static class through which the example and the tests
// drive it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
    public static class Engine
    {
        /// <summary>
        /// Each frame moves time on by this fixed step, unlike Unity, where deltaTime follows the
        /// real length of every frame.
        /// </summary>
        public const float frameTime = 1 / 30f;

        /// <summary>
        /// Set by Application.Quit.
        /// </summary>
        public static bool quit;

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static readonly List<Collider> colliders = new List<Collider>();
        internal static readonly List<Object> destroyQueue = new List<Object>();
        internal static readonly List<Action> triggers = new List<Action>();
        static readonly List<Coroutine> routines = new List<Coroutine>();
        static readonly List<Invocation> invocations = new List<Invocation>();
        static readonly Dictionary<KeyCode, int> keys = new Dictionary<KeyCode, int>();
        static readonly Queue<Touch> touches = new Queue<Touch>();
        static readonly Dictionary<(Type, string), MethodInfo> handlers = new Dictionary<(Type, string), MethodInfo>();

        class Invocation
        {
            public MonoBehaviour owner;
            public string method;
            public float time;
            public float repeat;
        }

        /// <summary>
        /// Unloads the scene (OnDisable, as at a scene's end) and empties time, input, the game
        /// service and the prefs, which are kept in memory until UsePrefsFile names a file.
        /// </summary>
        public static void Clear()
        {
            foreach (GameObject go in objects)
            {
                go.destroyed = true;
            }
            foreach (MonoBehaviour b in behaviours.ToArray())
            {
                if (b.notified)
                {
                    b.notified = false;
                    Call(b, "OnDisable", null);
                }
            }
            objects.Clear();
            behaviours.Clear();
            colliders.Clear();
            destroyQueue.Clear();
            triggers.Clear();
            routines.Clear();
            invocations.Clear();
            keys.Clear();
            touches.Clear();
            Input.Reset();
            Time.Reset();
            PlayerPrefs.Reset(null);
            Social.Reset();
            quit = false;
        }

        /// <summary>
        /// Prefs are read from this file and written back to it, so they survive a restart.
        /// </summary>
        public static void UsePrefsFile(string path)
        {
            PlayerPrefs.Reset(path);
        }

        /// <summary>
        /// Holds a key down for the coming frames.
        /// </summary>
        public static void Hold(KeyCode key, int frames = 1)
        {
            keys[key] = frames;
        }

        /// <summary>
        /// One finger, one frame per point: it begins at the first, moves and ends at the last.
        /// </summary>
        public static void Touch(params Vector2[] path)
        {
            for (int i = 0; i < path.Length; i++)
            {
                TouchPhase phase = i == 0 ? TouchPhase.Began : i == path.Length - 1 ? TouchPhase.Ended : TouchPhase.Moved;
                touches.Enqueue(new Touch { position = path[i], phase = phase });
            }
        }

        /// <summary>
        /// The device's tilt, held until changed.
        /// </summary>
        public static void Tilt(Vector3 acceleration)
        {
            Input.acceleration = acceleration;
        }

        public static void Run(int frames)
        {
            for (int i = 0; i < frames && !quit; i++)
            {
                Frame();
            }
        }

        /// <summary>
        /// Start where due, Update, the trigger messages of this frame's moves, coroutines and
        /// invokes, LateUpdate; then the destroyed objects go.
        /// </summary>
        public static void Frame()
        {
            // At most one touch is fed in per frame, taken from the queue that Touch fills, so
            // Input.touchCount is only 0 or 1. Unity reports every finger on the screen.
            Input.Next(keys, touches.Count > 0 ? touches.Dequeue() : (Touch?)null);
            foreach (KeyCode key in keys.Keys.ToArray())
            {
                if (--keys[key] <= 0)
                {
                    keys.Remove(key);
                }
            }
            Time.Next(frameTime);

            MonoBehaviour[] all = behaviours.ToArray();
            foreach (MonoBehaviour b in all)
            {
                if (!b.started && b.live)
                {
                    b.started = true;
                    Call(b, "Start", null);
                }
            }
            foreach (MonoBehaviour b in all)
            {
                if (b.started && b.live)
                {
                    Call(b, "Update", null);
                }
            }
            foreach (Action trigger in triggers.ToArray())
            {
                triggers.Remove(trigger);
                trigger();
            }
            RunRoutines();
            RunInvocations();
            foreach (MonoBehaviour b in all)
            {
                if (b.started && b.live)
                {
                    Call(b, "LateUpdate", null);
                }
            }
            foreach (Object o in destroyQueue.ToArray())
            {
                Remove(o);
            }
            destroyQueue.Clear();
            // Prefs changed during the frame are written to the file at the end of each frame.
            // Unity writes them only on PlayerPrefs.Save or when the application quits.
            PlayerPrefs.Save();
        }

        internal static void Added(Component c)
        {
            if (c is MonoBehaviour b)
            {
                behaviours.Add(b);
            }
            if (c is Collider col)
            {
                colliders.Add(col);
            }
        }

        static void Remove(Object o)
        {
            if (o is GameObject go)
            {
                go.transform.SetParent(null);
                foreach (Transform t in go.GetComponentsInChildren<Transform>(true))
                {
                    t.gameObject.destroyed = true;
                    objects.Remove(t.gameObject);
                    foreach (Component c in t.gameObject.components)
                    {
                        Drop(c);
                    }
                }
            }
            else if (o is Component c)
            {
                c.go.components.Remove(c);
                Drop(c);
            }
        }

        static void Drop(Component c)
        {
            c.destroyed = true;
            if (c is MonoBehaviour b)
            {
                behaviours.Remove(b);
                StopRoutines(b, true);
            }
            if (c is Collider col)
            {
                colliders.Remove(col);
            }
        }

        /// <summary>
        /// Brings each behaviour of the subtree in line with its object's state: Awake once when
        /// first active, OnEnable and OnDisable on changes; an inactive object's coroutines and
        /// invokes stop.
        /// </summary>
        internal static void Refresh(GameObject go)
        {
            if (go == null || go.destroyed)
            {
                return;
            }
            Component[] components = go.components.ToArray();
            foreach (Component c in components)
            {
                if (c is MonoBehaviour b && !b.destroyed && !b.awoken && go.activeInHierarchy)
                {
                    b.awoken = true;
                    Call(b, "Awake", null);
                }
            }
            foreach (Component c in components)
            {
                if (!(c is MonoBehaviour b) || b.destroyed)
                {
                    continue;
                }
                bool on = b.awoken && b.live;
                if (on && !b.notified)
                {
                    b.notified = true;
                    Call(b, "OnEnable", null);
                }
                else if (!on && b.notified)
                {
                    b.notified = false;
                    Call(b, "OnDisable", null);
                }
                if (!go.activeInHierarchy)
                {
                    StopRoutines(b, true);
                }
            }
            foreach (Transform child in go.transform.children.ToArray())
            {
                Refresh(child.gameObject);
            }
        }

        /// <summary>
        /// Every behaviour of an active object with a method of that name, private ones included,
        /// taking the one argument or none.
        /// </summary>
        internal static void Send(GameObject go, string method, object value, bool requireReceiver)
        {
            if (!go.activeInHierarchy)
            {
                return;
            }
            bool received = false;
            foreach (Component c in go.components.ToArray())
            {
                if (c is MonoBehaviour b && !b.destroyed)
                {
                    received |= Call(b, method, value);
                }
            }
            if (!received && requireReceiver)
            {
                // A missing receiver throws here, unlike Unity, whose SendMessage with a required
                // receiver logs an error and goes on.
                throw new MissingMethodException("SendMessage " + method + " has no receiver on " + go.name);
            }
        }

        static bool Call(MonoBehaviour b, string name, object value)
        {
            MethodInfo method = Handler(b.GetType(), name);
            if (method == null)
            {
                return false;
            }
            ParameterInfo[] parameters = method.GetParameters();
            object[] args = null;
            if (parameters.Length == 1)
            {
                Type type = parameters[0].ParameterType;
                args = new[] { value == null || type.IsInstanceOfType(value) ? value : Convert.ChangeType(value, type, CultureInfo.InvariantCulture) };
            }
            try
            {
                method.Invoke(b, args);
            }
            catch (TargetInvocationException e)
            {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
            }
            return true;
        }

        static MethodInfo Handler(Type type, string name)
        {
            MethodInfo found;
            if (handlers.TryGetValue((type, name), out found))
            {
                return found;
            }
            for (Type t = type; t != null && found == null; t = t.BaseType)
            {
                found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(m => m.Name == name && m.GetParameters().Length <= 1 && !m.IsAbstract);
            }
            handlers[(type, name)] = found;
            return found;
        }

        internal static Coroutine StartRoutine(MonoBehaviour owner, IEnumerator routine)
        {
            Coroutine c = new Coroutine { routine = routine, owner = owner };
            if (!owner.go.activeInHierarchy)
            {
                Debug.LogWarning("Coroutine couldn't be started because " + owner.name + " is inactive");
                c.done = true;
                return c;
            }
            routines.Add(c);
            Step(c);
            return c;
        }

        static void Step(Coroutine c)
        {
            if (!c.routine.MoveNext())
            {
                c.done = true;
                return;
            }
            object current = c.routine.Current;
            c.wait = current as Coroutine;
            c.time = current is WaitForSeconds w ? Time.time + w.seconds : 0;
            c.frame = Time.frameCount + 1;
        }

        static void RunRoutines()
        {
            foreach (Coroutine c in routines.ToArray())
            {
                if (!c.done && (c.wait == null || c.wait.done) && Time.time >= c.time && Time.frameCount >= c.frame)
                {
                    Step(c);
                }
            }
            routines.RemoveAll(c => c.done);
        }

        internal static void StopRoutines(MonoBehaviour owner, bool invokesToo)
        {
            foreach (Coroutine c in routines)
            {
                if (c.owner == owner)
                {
                    c.done = true;
                }
            }
            if (invokesToo)
            {
                invocations.RemoveAll(i => i.owner == owner);
            }
        }

        internal static void Schedule(MonoBehaviour owner, string method, float time, float repeat)
        {
            invocations.Add(new Invocation { owner = owner, method = method, time = Time.time + time, repeat = repeat });
        }

        static void RunInvocations()
        {
            foreach (Invocation i in invocations.ToArray())
            {
                if (i.time > Time.time || !invocations.Contains(i))
                {
                    continue;
                }
                if (i.repeat > 0)
                {
                    i.time += i.repeat;
                }
                else
                {
                    invocations.Remove(i);
                }
                Call(i.owner, i.method, null);
            }
        }

        /// <summary>
        /// Copies a GameObject with its children and components. References to objects inside the
        /// copied tree point at the copies; arrays, lists and [Serializable] values are copied.
        /// </summary>
        internal static GameObject Copy(GameObject original)
        {
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            GameObject copy = Clone(original, null, map);
            copy.name = original.name + "(Clone)";
            foreach (KeyValuePair<Object, Object> pair in map)
            {
                if (pair.Key is Component && !(pair.Key is Transform))
                {
                    CopyFields(pair.Key, pair.Value, map);
                }
            }
            Refresh(copy);
            return copy;
        }

        static GameObject Clone(GameObject original, Transform parent, Dictionary<Object, Object> map)
        {
            GameObject copy = new GameObject(original.name);
            copy.tag = original.tag;
            copy.self = original.self;
            copy.transform.SetParent(parent);
            copy.transform.lp = original.transform.lp;
            copy.transform.lr = original.transform.lr;
            copy.transform.ls = original.transform.ls;
            map[original] = copy;
            map[original.transform] = copy.transform;
            foreach (Component c in original.components.Skip(1))
            {
                Component made = (Component)Activator.CreateInstance(c.GetType());
                copy.Attach(made);
                map[c] = made;
            }
            foreach (Transform child in original.transform.children)
            {
                Clone(child.gameObject, copy.transform, map);
            }
            return copy;
        }

        static void CopyFields(object from, object to, Dictionary<Object, Object> map)
        {
            for (Type t = from.GetType(); t != typeof(Component) && t != typeof(object); t = t.BaseType)
            {
                if (t == typeof(MonoBehaviour))
                {
                    continue;
                }
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    bool serialized = f.IsPublic || f.IsDefined(typeof(SerializeField), false) || t.Assembly == typeof(Engine).Assembly;
                    if (serialized && !f.IsInitOnly && !f.IsDefined(typeof(NonSerializedAttribute), false) && !typeof(Delegate).IsAssignableFrom(f.FieldType))
                    {
                        f.SetValue(to, CopyValue(f.GetValue(from), map));
                    }
                }
            }
        }

        static object CopyValue(object value, Dictionary<Object, Object> map)
        {
            Object o = value as Object;
            if (o != null)
            {
                Object mapped;
                return map.TryGetValue(o, out mapped) ? mapped : o;
            }
            if (value is Array array)
            {
                Array made = Array.CreateInstance(array.GetType().GetElementType(), array.Length);
                for (int i = 0; i < array.Length; i++)
                {
                    made.SetValue(CopyValue(array.GetValue(i), map), i);
                }
                return made;
            }
            Type type = value == null ? null : value.GetType();
            if (type != null && type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                IList made = (IList)Activator.CreateInstance(type);
                foreach (object item in (IList)value)
                {
                    made.Add(CopyValue(item, map));
                }
                return made;
            }
            if (type != null && type.IsClass && type.IsDefined(typeof(SerializableAttribute), false) && type != typeof(string))
            {
                object made = Activator.CreateInstance(type);
                CopyFields(value, made, map);
                return made;
            }
            return value;
        }
    }

    public static class Time
    {
        public static float deltaTime { get; private set; }
        public static float time { get; private set; }
        public static float timeScale { get; set; }
        public static float realtimeSinceStartup { get; private set; }
        public static int frameCount { get; private set; }

        static Time()
        {
            timeScale = 1;
        }

        internal static void Next(float frameTime)
        {
            frameCount++;
            deltaTime = frameTime * timeScale;
            time += deltaTime;
            // realtimeSinceStartup grows by the fixed frame step, not by wall-clock time as in
            // Unity. Like Unity's, it ignores timeScale.
            realtimeSinceStartup += frameTime;
        }

        internal static void Reset()
        {
            deltaTime = 0;
            time = 0;
            timeScale = 1;
            realtimeSinceStartup = 0;
            frameCount = 0;
        }
    }

    public enum KeyCode
    {
        A,
        D,
        F,
        I,
        O,
        P,
        S,
        W,
        LeftArrow,
        RightArrow
    }

    public enum TouchPhase
    {
        Began,
        Moved,
        Ended
    }

    public struct Touch
    {
        public Vector2 position;
        public TouchPhase phase;
    }

    public static class Input
    {
        static HashSet<KeyCode> held = new HashSet<KeyCode>();
        static HashSet<KeyCode> before = new HashSet<KeyCode>();
        static Touch? touch;

        public static Vector3 acceleration { get; internal set; }

        public static int touchCount { get { return touch.HasValue ? 1 : 0; } }

        internal static void Next(Dictionary<KeyCode, int> keys, Touch? next)
        {
            before = held;
            held = new HashSet<KeyCode>(keys.Keys);
            touch = next;
        }

        internal static void Reset()
        {
            held.Clear();
            before.Clear();
            touch = null;
            acceleration = Vector3.zero;
        }

        /// <summary>
        /// True on the first frame a key is held.
        /// </summary>
        public static bool GetKeyDown(KeyCode key)
        {
            return held.Contains(key) && !before.Contains(key);
        }

        public static float GetAxis(string axisName)
        {
            // Only "Horizontal" is read, and any other name gives 0. Unity reads the up and down
            // keys for "Vertical" and throws for an axis that is not set up.
            if (axisName != "Horizontal")
            {
                return 0;
            }
            // Gives -1, 0 or 1 at once, from the arrow keys alone. Unity's default Horizontal axis
            // also reads A and D and eases toward its value over several frames.
            return (held.Contains(KeyCode.RightArrow) ? 1 : 0) - (held.Contains(KeyCode.LeftArrow) ? 1 : 0);
        }

        public static Touch GetTouch(int index)
        {
            // The index is ignored and the single touch of this frame is returned, unlike Unity,
            // which gives the touch at that index. With no touch, reading Value throws
            // InvalidOperationException.
            return touch.Value;
        }
    }

    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();
        static string file;
        static bool dirty;

        internal static void Reset(string path)
        {
            values.Clear();
            file = path;
            dirty = false;
            if (path == null || !File.Exists(path))
            {
                return;
            }
            foreach (string line in File.ReadAllLines(path))
            {
                string[] parts = line.Split('\t');
                if (parts.Length < 3)
                {
                    continue;
                }
                string text = string.Join("\t", parts.Skip(2));
                values[parts[1]] = parts[0] == "i" ? int.Parse(text, CultureInfo.InvariantCulture)
                    : parts[0] == "f" ? (object)float.Parse(text, CultureInfo.InvariantCulture) : text;
            }
        }

        /// <summary>
        /// Writes the prefs to the file, when one is named.
        /// </summary>
        public static void Save()
        {
            if (file == null || !dirty)
            {
                return;
            }
            dirty = false;
            File.WriteAllLines(file, values.Select(pair =>
                (pair.Value is int ? "i" : pair.Value is float ? "f" : "s") + "\t" + pair.Key + "\t"
                + Convert.ToString(pair.Value, CultureInfo.InvariantCulture)));
        }

        static T Get<T>(string key, T defaultValue)
        {
            object value;
            return values.TryGetValue(key, out value) && value is T ? (T)value : defaultValue;
        }

        static void Set(string key, object value)
        {
            values[key] = value;
            dirty = true;
        }

        public static int GetInt(string key, int defaultValue = 0) { return Get(key, defaultValue); }
        public static float GetFloat(string key, float defaultValue = 0) { return Get(key, defaultValue); }
        public static string GetString(string key, string defaultValue = "") { return Get(key, defaultValue); }
        public static void SetInt(string key, int value) { Set(key, value); }
        public static void SetFloat(string key, float value) { Set(key, value); }
        public static void SetString(string key, string value) { Set(key, value); }
    }
}
