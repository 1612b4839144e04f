// Stand-in for the Unity engine (not Unity itself): objects, components, the scripts' life cycle,
// coroutines, Invoke and levels, run frame by frame from the host through EngineHost. Only what the
// game's scripts call is here; nothing is rendered.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        string objectName = "";

        public virtual string name { get { return objectName; } set { objectName = value; } }

        static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.destroyed; }
        public static implicit operator bool(Object o) { return !IsNull(o); }
        public static bool operator ==(Object a, Object b) { return IsNull(a) ? IsNull(b) : ReferenceEquals(a, b); }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public override bool Equals(object o) { return o is Object other ? this == other : o == null && IsNull(this); }
        public override int GetHashCode() { return RuntimeHelpers.GetHashCode(this); }
        public override string ToString() { return name; }

        public static Object Instantiate(Object original) { return EngineHost.Clone(original); }
        public static T Instantiate<T>(T original) where T : Object { return (T)EngineHost.Clone(original); }
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            Object clone = EngineHost.Clone(original);
            Transform t = clone is GameObject g ? g.transform : ((Component)clone).transform;
            t.position = position;
            t.rotation = rotation;
            return clone;
        }
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            return (T)Instantiate((Object)original, position, rotation);
        }

        /// <summary>
        /// Destruction happens at once here, so the object already tests as null on the next line;
        /// Unity delays it until after the current Update loop.
        /// </summary>
        public static void Destroy(Object obj) { EngineHost.Destroy(obj); }

        public static void DontDestroyOnLoad(Object target)
        {
            // A child is handled here by marking its root as kept, so the whole hierarchy survives
            // a level load; Unity applies DontDestroyOnLoad only to root objects and warns for
            // others.
            GameObject go = target is Component c ? c.gameObject : (GameObject)target;
            while (go.transform.parent != null) go = go.transform.parent.gameObject;
            go.keep = true;
        }

        public static T FindObjectOfType<T>() where T : Object { return FindObjectsOfType<T>().FirstOrDefault(); }
        public static T[] FindObjectsOfType<T>() where T : Object
        {
            return EngineHost.objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<T>().Where(c => c).ToArray();
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool keep;
        bool active = true;

        public Transform transform { get; private set; }
        /// <summary>
        /// Any string is accepted as a tag here; Unity throws when the tag is not defined in its
        /// tag list.
        /// </summary>
        public string tag { get; set; } = "Untagged";
        public bool activeSelf { get { return active; } }
        public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
        public GameObject gameObject { get { return this; } }

        public GameObject() : this("New Game Object") { }
        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            transform = (Transform)Attach(components.Contains(typeof(RectTransform)) ? new RectTransform() : new Transform());
            EngineHost.objects.Add(this);
            foreach (Type t in components.Where(t => !typeof(Transform).IsAssignableFrom(t))) AddComponent(t);
        }

        internal Component Attach(Component c)
        {
            c.go = this;
            components.Add(c);
            return c;
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
        public Component AddComponent(Type type)
        {
            foreach (RequireComponent r in type.GetCustomAttributes<RequireComponent>(true))
                if (GetComponent(r.m_Type0) == null) AddComponent(r.m_Type0);
            Component c = Attach((Component)Activator.CreateInstance(type, true));
            if (c is MonoBehaviour m && activeInHierarchy) EngineHost.Wake(m);
            return c;
        }

        public Component GetComponent(Type type) { return components.FirstOrDefault(c => !c.destroyed && type.IsInstanceOfType(c)); }
        public T GetComponent<T>() { return components.Where(c => !c.destroyed).OfType<T>().FirstOrDefault(); }
        public T[] GetComponents<T>() { return components.Where(c => !c.destroyed).OfType<T>().ToArray(); }
        public T GetComponentInChildren<T>() { return GetComponentsInChildren<T>().FirstOrDefault(); }
        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            return EngineHost.Tree(this).Where(g => includeInactive || g.activeInHierarchy)
                .SelectMany(g => g.components).Where(c => !c.destroyed).OfType<T>().ToArray();
        }

        public void SetActive(bool value)
        {
            if (value == active) return;
            List<GameObject> wasActive = EngineHost.Tree(this).Where(g => g.activeInHierarchy).ToList();
            active = value;
            if (value)
            {
                foreach (GameObject g in EngineHost.Tree(this).Where(g => g.activeInHierarchy).ToList())
                    foreach (MonoBehaviour m in g.components.OfType<MonoBehaviour>().ToList()) EngineHost.Wake(m);
            }
            else
            {
                foreach (GameObject g in wasActive) EngineHost.Sleep(g);
            }
        }

        internal void SetActiveSilently(bool value) { active = value; }

        public void SendMessage(string methodName) { SendMessage(methodName, null); }
        public void SendMessage(string methodName, object value)
        {
            object[] args = value == null ? new object[0] : new[] { value };
            bool received = false;
            foreach (MonoBehaviour m in components.OfType<MonoBehaviour>().Where(m => m).ToList())
            {
                MethodInfo method = EngineHost.Find(m.GetType(), methodName, args.Length);
                if (method == null) continue;
                received = true;
                method.Invoke(m, args);
            }
            if (!received) Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }

        public static GameObject FindGameObjectWithTag(string tag) { return FindGameObjectsWithTag(tag).FirstOrDefault(); }
        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            return EngineHost.objects.Where(g => g.tag == tag && g.activeInHierarchy).ToArray();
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
        public T GetComponentInChildren<T>() { return go.GetComponentInChildren<T>(); }
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) { return go.GetComponentsInChildren<T>(includeInactive); }
        public void SendMessage(string methodName) { go.SendMessage(methodName); }
        public void SendMessage(string methodName, object value) { go.SendMessage(methodName, value); }
    }

    public class Behaviour : Component
    {
        bool isEnabled = true;

        public bool enabled
        {
            get { return isEnabled; }
            set
            {
                if (value == isEnabled) return;
                isEnabled = value;
                if (this is MonoBehaviour m && m.awoken && go.activeInHierarchy) EngineHost.Send(m, value ? "OnEnable" : "OnDisable");
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public Coroutine StartCoroutine(IEnumerator routine) { return EngineHost.StartCoroutine(this, routine); }
        public void Invoke(string methodName, float time) { EngineHost.invokes.Add(new EngineHost.Call(this, methodName, Time.time + time)); }
        public static void print(object message) { Debug.Log(message); }
    }

    public class ScriptableObject : Object
    {
        /// <summary>
        /// Only the constructor runs here; Unity also calls the new object's Awake and OnEnable.
        /// </summary>
        public static T CreateInstance<T>() where T : ScriptableObject { return (T)Activator.CreateInstance(typeof(T), true); }
    }

    public class YieldInstruction { }
    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }
    public sealed class WaitForFixedUpdate : YieldInstruction { }
    public sealed class WaitForEndOfFrame : YieldInstruction { }
    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal object wait;
        internal float resumeAt;
        internal int frame;
        internal bool done;
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
        public static float timeScale { get; set; } = 1f;
        public static int frameCount { get; internal set; }
    }

    public enum RuntimePlatform { OSXEditor, OSXPlayer, WindowsPlayer, WindowsEditor, IPhonePlayer, Android, LinuxPlayer, LinuxEditor }

    public static class Application
    {
        /// <summary>
        /// Unity's platform is read-only and reports where the game runs; here the host sets it,
        /// and it is LinuxPlayer by default.
        /// </summary>
        public static RuntimePlatform platform { get; set; } = RuntimePlatform.LinuxPlayer;
        public static string loadedLevelName { get; internal set; } = "";
        public static void LoadLevel(string name) { EngineHost.pendingLevel = name; }
    }

    /// <summary>
    /// The host's side of the engine: it runs frames, sends the application events, passes taps on
    /// and builds each level that Application.LoadLevel asks for (there are no scene files).
    /// </summary>
    public static class EngineHost
    {
        internal sealed class Call
        {
            public readonly MonoBehaviour target; public readonly string method; public readonly float at; public readonly int frame;
            public Call(MonoBehaviour target, string method, float at) { this.target = target; this.method = method; this.at = at; frame = Time.frameCount; }
        }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Call> invokes = new List<Call>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<Action> nextFrame = new List<Action>();
        static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
        internal static readonly HashSet<string> clicks = new HashSet<string>();
        internal static string pendingLevel;

        /// <summary>Builds the objects of a level when Application.LoadLevel opens it.</summary>
        public static Action<string> BuildLevel;

        /// <summary>Clicks the GUI button with this label on the next frame's OnGUI.</summary>
        public static void Click(string label) { clicks.Add(label); }

        /// <summary>Runs one frame that lasts this many seconds of real time.</summary>
        public static void Frame(float seconds = 1f / 60f)
        {
            if (pendingLevel != null) LoadPendingLevel();
            Time.frameCount++;
            // Any frame length is taken as it is here; Unity caps deltaTime at
            // Time.maximumDeltaTime.
            Time.deltaTime = seconds * Time.timeScale;
            Time.time += Time.deltaTime;
            // Here WaitForFixedUpdate resumes once at the start of each later frame, and no
            // FixedUpdate message is sent. Unity runs its physics step at a fixed timestep, zero
            // or more times a frame, and resumes these coroutines after it.
            Resume(c => c.wait is WaitForFixedUpdate && c.frame < Time.frameCount);
            foreach (MonoBehaviour m in Running())
            {
                if (m.started || !m.enabled || !m.go.activeInHierarchy) continue;
                m.started = true;
                Send(m, "Start");
            }
            foreach (MonoBehaviour m in Running().Where(m => m.started && m.enabled && m.go.activeInHierarchy)) Send(m, "Update");
            Resume(c => c.frame < Time.frameCount && (c.wait == null || c.wait is WaitForSeconds && Time.time >= c.resumeAt || c.wait is Coroutine n && n.done));
            foreach (Call call in invokes.Where(i => i.frame < Time.frameCount && Time.time >= i.at).ToList())
            {
                invokes.Remove(call);
                // When the target has no parameterless method by that name, Find gives null and
                // this line throws; Unity logs an error for such an Invoke instead.
                if (call.target) Find(call.target.GetType(), call.method, 0).Invoke(call.target, null);
            }
            foreach (MonoBehaviour m in Running().Where(m => m.started && m.enabled && m.go.activeInHierarchy)) Send(m, "OnGUI");
            clicks.Clear();
            Resume(c => c.wait is WaitForEndOfFrame);
            List<Action> due = nextFrame.ToList();
            nextFrame.Clear();
            due.ForEach(a => a());
        }

        /// <summary>Runs frames of the given length until this many seconds have passed.</summary>
        public static void Run(float seconds, float frame = 1f / 60f)
        {
            for (float t = 0; t < seconds - frame / 2; t += frame) Frame(frame);
        }

        public static void ApplicationPause(bool paused) { SendAll("OnApplicationPause", paused); }
        public static void ApplicationQuit() { SendAll("OnApplicationQuit"); }

        /// <summary>Clears every object, pending call, saved preference and clock, as a new run.</summary>
        public static void Reset()
        {
            foreach (GameObject g in objects.ToList()) Destroy(g);
            invokes.Clear(); coroutines.Clear(); nextFrame.Clear(); clicks.Clear();
            pendingLevel = null;
            Application.loadedLevelName = "";
            Time.time = 0; Time.timeScale = 1; Time.frameCount = 0;
            Input.touches = new Touch[0];
            PlayerPrefs.DeleteAll();
            Social.Reset();
        }

        /// <summary>Runs an action at the end of the next frame (a platform dialog's answer).</summary>
        internal static void Later(Action action) { nextFrame.Add(action); }

        static void LoadPendingLevel()
        {
            Application.loadedLevelName = pendingLevel;
            pendingLevel = null;
            foreach (GameObject g in objects.Where(g => g.transform.parent == null && !g.keep).ToList()) Destroy(g);
            if (BuildLevel != null) BuildLevel(Application.loadedLevelName);
        }

        static void SendAll(string message, params object[] args)
        {
            foreach (MonoBehaviour m in Running().Where(m => m.awoken)) Send(m, message, args);
        }

        static List<MonoBehaviour> Running()
        {
            return objects.ToList().SelectMany(g => g.components.OfType<MonoBehaviour>().ToList()).Where(m => m).ToList();
        }

        internal static IEnumerable<GameObject> Tree(GameObject root)
        {
            yield return root;
            foreach (Transform child in root.transform.children.ToList())
                foreach (GameObject g in Tree(child.gameObject)) yield return g;
        }

        internal static MethodInfo Find(Type type, string name, int parameters)
        {
            var key = (type, name, parameters);
            if (methods.TryGetValue(key, out MethodInfo found)) return found;
            for (Type t = type; found == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(m => m.Name == name && m.GetParameters().Length == parameters);
            return methods[key] = found;
        }

        internal static void Send(MonoBehaviour m, string message, params object[] args)
        {
            MethodInfo method = Find(m.GetType(), message, args.Length);
            if (method == null || !m) return;
            object result;
            try { result = method.Invoke(m, args); }
            catch (TargetInvocationException e) { ExceptionDispatchInfoThrow(e); return; }
            if (result is IEnumerator routine) m.StartCoroutine(routine);
        }

        static void ExceptionDispatchInfoThrow(TargetInvocationException e)
        {
            System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
        }

        internal static void Wake(MonoBehaviour m)
        {
            if (!m.awoken)
            {
                m.awoken = true;
                Send(m, "Awake");
                if (m.enabled) Send(m, "OnEnable");
            }
            else if (m.enabled) Send(m, "OnEnable");
        }

        internal static void Sleep(GameObject g)
        {
            foreach (MonoBehaviour m in g.components.OfType<MonoBehaviour>().ToList())
            {
                coroutines.ForEach(c => { if (c.owner == m) c.done = true; });
                if (m.awoken && m.enabled) Send(m, "OnDisable");
            }
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            Coroutine c = new Coroutine { owner = owner, routine = routine };
            coroutines.Add(c);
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
            c.wait = c.routine.Current;
            c.frame = Time.frameCount;
            if (c.wait is WaitForSeconds w) c.resumeAt = Time.time + w.seconds;
        }

        static void Resume(Func<Coroutine, bool> ready)
        {
            foreach (Coroutine c in coroutines.ToList())
            {
                if (c.done || !c.owner || !c.owner.go.activeInHierarchy) c.done = true;
                else if (ready(c)) Step(c);
            }
            coroutines.RemoveAll(c => c.done);
        }

        internal static void Destroy(Object obj)
        {
            if (!obj) return;
            if (obj is Component component)
            {
                // When a single component is destroyed, only OnDisable is sent here; Unity also
                // sends the MonoBehaviour's OnDestroy. A Transform is removed like any other
                // component here, whereas Unity refuses to destroy one.
                if (component is MonoBehaviour m && component.go.activeInHierarchy && m.awoken && m.enabled) Send(m, "OnDisable");
                component.destroyed = true;
                component.go.components.Remove(component);
                return;
            }
            GameObject go = (GameObject)obj;
            List<GameObject> tree = Tree(go).ToList();
            foreach (GameObject g in tree.Where(g => g.activeInHierarchy)) Sleep(g);
            foreach (GameObject g in tree)
            {
                foreach (MonoBehaviour m in g.components.OfType<MonoBehaviour>().Where(m => m.awoken).ToList()) Send(m, "OnDestroy");
                g.components.ForEach(c => c.destroyed = true);
                g.destroyed = true;
                objects.Remove(g);
            }
            go.transform.AttachTo(null);
        }

        // Instantiate: copies a whole hierarchy as Unity does. Serialized fields (public or
        // [SerializeField]; every field of the engine's own components) are copied, references into
        // the copied hierarchy are pointed at the copy's own objects, and [Serializable] objects are
        // copied rather than shared.
        internal static Object Clone(Object original)
        {
            GameObject source = original is Component c ? c.gameObject : (GameObject)original;
            Dictionary<object, object> map = new Dictionary<object, object>();
            GameObject copy = CloneTree(source, null, map);
            copy.name = source.name + "(Clone)";
            foreach (KeyValuePair<object, object> pair in map.ToList())
                if (pair.Key is Component from) CopyFields(from, pair.Value, map);
            foreach (GameObject g in Tree(copy).Where(g => g.activeInHierarchy).ToList())
                foreach (MonoBehaviour m in g.components.OfType<MonoBehaviour>().ToList()) Wake(m);
            return (Object)map[original];
        }

        static GameObject CloneTree(GameObject source, Transform parent, Dictionary<object, object> map)
        {
            GameObject copy = new GameObject(source.name, source.transform.GetType());
            copy.tag = source.tag;
            copy.SetActiveSilently(source.activeSelf);
            copy.transform.AttachTo(parent);
            map[source] = copy;
            map[source.transform] = copy.transform;
            foreach (Component c in source.components.Where(c => !(c is Transform)))
                map[c] = copy.Attach((Component)Activator.CreateInstance(c.GetType(), true));
            foreach (Transform child in source.transform.children) CloneTree(child.gameObject, copy.transform, map);
            return copy;
        }

        static void CopyFields(object from, object to, Dictionary<object, object> map)
        {
            for (Type t = from.GetType(); t != null && t != typeof(MonoBehaviour) && t != typeof(Component) && t != typeof(object); t = t.BaseType)
            {
                bool engineType = t.Namespace != null && t.Namespace.StartsWith("UnityEngine");
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsDefined(typeof(NonSerializedAttribute)) || f.IsInitOnly) continue;
                    if (!engineType && !f.IsPublic && !f.IsDefined(typeof(SerializeField))) continue;
                    f.SetValue(to, CopyValue(f.GetValue(from), map));
                }
            }
        }

        static object CopyValue(object value, Dictionary<object, object> map)
        {
            if (value == null) return null;
            if (value is Object o) return map.TryGetValue(o, out object mapped) ? mapped : o;
            Type type = value.GetType();
            // Delegate fields keep the original's value here; Unity does not serialize delegates,
            // so a clone's delegate fields start as its own initializers leave them.
            if (type.IsValueType || value is string || value is Delegate) return value;
            if (value is Array array)
            {
                Array copy = Array.CreateInstance(type.GetElementType(), array.Length);
                for (int i = 0; i < array.Length; i++) copy.SetValue(CopyValue(array.GetValue(i), map), i);
                return copy;
            }
            if (value is IList list && type.IsGenericType)
            {
                IList copy = (IList)Activator.CreateInstance(type);
                foreach (object item in list) copy.Add(CopyValue(item, map));
                return copy;
            }
            // A reference of any other type, such as a dictionary or a plain class, is shared with
            // the original here. Unity does not serialize such fields, so its copy keeps whatever
            // the clone's own field initializers give.
            if (!type.IsDefined(typeof(SerializableAttribute), false)) return value;
            object clone = Activator.CreateInstance(type, true);
            CopyFields(value, clone, map);
            return clone;
        }
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Values live only in this process's memory, and Reset clears them; Unity's PlayerPrefs
        /// are kept in the platform's storage between runs.
        /// </summary>
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public static int GetInt(string key, int defaultValue = 0) { return values.TryGetValue(key, out object v) ? (int)v : defaultValue; }
        public static void SetInt(string key, int value) { values[key] = value; }
        public static float GetFloat(string key, float defaultValue = 0f) { return values.TryGetValue(key, out object v) ? (float)v : defaultValue; }
        public static void SetFloat(string key, float value) { values[key] = value; }
        public static string GetString(string key, string defaultValue = "") { return values.TryGetValue(key, out object v) ? (string)v : defaultValue; }
        public static void SetString(string key, string value) { values[key] = value; }
        public static void DeleteAll() { values.Clear(); }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
        public static void LogError(object message) { Console.WriteLine("Error: " + message); }
        /// <summary>
        /// Draws nothing; Unity draws the line in the Scene view.
        /// </summary>
        public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
    }

    [AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public sealed class HideInInspector : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public sealed class TooltipAttribute : Attribute { public TooltipAttribute(string tooltip) { } }
    [AttributeUsage(AttributeTargets.Field)] public sealed class RangeAttribute : Attribute { public RangeAttribute(float min, float max) { } }
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        public Type m_Type0;
        public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
    }
}
