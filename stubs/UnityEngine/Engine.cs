// Stand-in for the Unity engine's player loop: life cycle calls, coroutines, invokes, simulated
// time and scene loading, driven frame by frame by the host.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal class Invocation { public MonoBehaviour owner; public string method; public float at, rate; }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Invocation> invokes = new List<Invocation>();
        static readonly List<Coroutine> routines = new List<Coroutine>();
        static readonly List<KeyValuePair<Object, float>> doomed = new List<KeyValuePair<Object, float>>();
        static readonly List<Component> roots = new List<Component>();
        static Dictionary<string, int> lengths = new Dictionary<string, int>();
        static bool building;
        static string pending;

        /// <summary>Builds a scene by name (the host's scene table); false for an unknown name.</summary>
        public static Func<string, bool> SceneBuilder;
        public static string SceneName { get; private set; }
        public static readonly List<string> Labels = new List<string>();
        public static event Action Quit;

        /// <summary>Clears every object, invoke and coroutine and restarts time (a new run).</summary>
        public static void Reset()
        {
            foreach (GameObject g in objects.ToArray()) if (!g.destroyed && g.transform.parent == null) Destroy(g, 0);
            objects.Clear(); invokes.Clear(); background.Clear(); routines.Clear(); doomed.Clear(); roots.Clear(); Labels.Clear();
            pending = null; SceneName = null;
            Time.Reset();
            Input.Clear();
        }

        /// <summary>Replaces the scene now: everything not kept is destroyed, then the named scene is built.</summary>
        public static void LoadNow(string scene)
        {
            pending = null;
            foreach (GameObject g in objects.ToArray())
                if (!g.destroyed && !g.transform.root.gameObject.keep && g.transform.parent == null) Destroy(g, 0);
            roots.Clear();
            building = true;
            try
            {
                SceneName = scene;
                if (SceneBuilder == null || !SceneBuilder(scene)) throw new InvalidOperationException("unknown scene: " + scene);
            }
            finally { building = false; }
            foreach (GameObject g in objects.ToArray())
                if (g.activeInHierarchy) foreach (Component c in g.components.ToArray()) Wake(c);
        }

        internal static void RequestScene(string scene) { pending = scene; }

        /// <summary>A root object of the scene being built, carrying a script whose fields get blank objects.</summary>
        public static T AddRoot<T>(Dictionary<string, int> arrayLengths) where T : Component
        {
            lengths = arrayLengths ?? new Dictionary<string, int>();
            T c = (T)AddBlank(new GameObject(typeof(T).Name, true), typeof(T));
            roots.Add(c);
            return c;
        }

        /// <summary>Attaches a component to the scene's root, as a designer places one in the editor.</summary>
        public static Component Place(Type type) { return AddBlank(Root, type); }

        /// <summary>Work running off the main thread (the Parse stand-in's calls): it is done before the next frame, so runs repeat.</summary>
        internal static void Background(System.Threading.Tasks.Task task) { background.Add(task); }
        static readonly List<System.Threading.Tasks.Task> background = new List<System.Threading.Tasks.Task>();

        public static void Frame()
        {
            foreach (var task in background) ((IAsyncResult)task).AsyncWaitHandle.WaitOne();
            background.Clear();
            Time.Advance();
            List<MonoBehaviour> live = Live();
            foreach (MonoBehaviour m in live)
                if (!m.started && Runs(m))
                {
                    m.started = true;
                    if (Call(m, "Start") is IEnumerator e) m.StartCoroutine(e);
                }
            foreach (MonoBehaviour m in live) if (Runs(m)) Call(m, "Update");
            Resume(false);
            foreach (Invocation i in invokes.Where(i => i.at <= Time.time).ToList())
            {
                if (i.owner.destroyed) { invokes.Remove(i); continue; }
                if (i.rate < 0) invokes.Remove(i); else i.at += Math.Max(i.rate, Time.deltaTime);
                Call(i.owner, i.method);
            }
            foreach (MonoBehaviour m in live) if (Runs(m)) Call(m, "LateUpdate");
            Labels.Clear();
            foreach (MonoBehaviour m in live) if (Runs(m)) Call(m, "OnGUI");
            Resume(true);
            foreach (var d in doomed.Where(d => d.Value <= Time.time).ToList()) { doomed.Remove(d); Destroy(d.Key, 0); }
            Input.Clear();
            if (pending != null) LoadNow(pending);
        }

        public static void RunFor(float seconds)
        {
            float end = Time.time + seconds;
            do Frame(); while (Time.time < end - 0.0001f);
        }

        public static void DoQuit()
        {
            PlayerPrefs.Save();
            Quit?.Invoke();
        }

        static List<MonoBehaviour> Live()
        {
            return objects.Where(g => !g.destroyed).SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
        }

        static bool Runs(MonoBehaviour m) { return !m.destroyed && m.enabled && m.go.activeInHierarchy && m.awoken; }

        /// <summary>All active components of a type in the scene, in the order they were made.</summary>
        public static List<T> FindAll<T>() where T : Component { return FindAll(typeof(T)).Cast<T>().ToList(); }
        public static List<Component> FindAll(Type type)
        {
            return objects.Where(g => !g.destroyed && g.activeInHierarchy)
                .SelectMany(g => g.components).Where(c => type.IsInstanceOfType(c) && !c.destroyed &&
                    (!(c is Behaviour b) || b.enabled)).ToList();
        }

        public static GameObject Root { get { return roots.Count > 0 ? roots[0].gameObject : null; } }

        internal static MethodInfo Find(Type type, string method, int args = -1)
        {
            for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (m.Name == method && (args < 0 || m.GetParameters().Length == args)) return m;
            return null;
        }

        internal static object Call(Component c, string method)
        {
            MethodInfo m = Find(c.GetType(), method, 0);
            if (m == null) return null;
            try { return m.Invoke(c, null); }
            catch (TargetInvocationException e) { Report(e.InnerException); return null; }
        }

        /// <summary>Prints a script's error, as Unity logs one and goes on with the frame.</summary>
        public static void Report(Exception e)
        {
            Console.WriteLine("error: " + e.GetType().Name + ": " + e.Message + (Environment.GetEnvironmentVariable("GAME_TRACE") == null ? "" : "\n" + e.StackTrace));
        }

        static Exception Unwrap(TargetInvocationException e)
        {
            System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
            return e;
        }

        internal static void Send(GameObject g, string method, object value)
        {
            foreach (Component c in g.components.ToArray())
            {
                MethodInfo m = Find(c.GetType(), method);
                // Components without the method are skipped silently. Unity's SendMessage, which
                // requires a receiver by default, logs an error when no component has the method.
                if (m == null || !(c is MonoBehaviour)) continue;
                try { m.Invoke(c, m.GetParameters().Length == 0 ? null : new[] { value }); }
                catch (TargetInvocationException e) { throw Unwrap(e); }
            }
        }

        static void Wake(Component c)
        {
            if (!(c is MonoBehaviour m) || m.awoken || m.destroyed) return;
            m.awoken = true;
            Call(m, "Awake");
            if (m.enabled && !m.destroyed && m.go.activeInHierarchy) Call(m, "OnEnable");
        }

        internal static void Added(Component c)
        {
            if (!building && c.go.activeInHierarchy) Wake(c);
        }

        internal static void ActivationChanged(GameObject g, bool nowActive)
        {
            if (building) return;
            foreach (GameObject o in Tree(g).Where(o => o.active).ToList())
                foreach (MonoBehaviour m in o.components.OfType<MonoBehaviour>().ToArray())
                {
                    if (nowActive)
                    {
                        if (!m.awoken) Wake(m);
                        else if (m.enabled) Call(m, "OnEnable");
                    }
                    else
                    {
                        foreach (Coroutine r in m.routines) r.done = true;
                        if (m.enabled && m.awoken) Call(m, "OnDisable");
                    }
                }
        }

        static IEnumerable<GameObject> Tree(GameObject g)
        {
            yield return g;
            foreach (Transform t in g.transform.children.ToArray())
                if (t.go.active) foreach (GameObject o in Tree(t.go)) yield return o;
        }

        internal static void Destroy(Object o, float delay)
        {
            if (o == null) return;
            // A zero delay destroys at once, with OnDisable and OnDestroy running inside this
            // call. Unity always defers the destruction until after the current update loop.
            if (delay > 0) { doomed.Add(new KeyValuePair<Object, float>(o, Time.time + delay)); return; }
            if (o is GameObject g)
            {
                foreach (Transform t in g.transform.children.ToArray()) Destroy(t.go, 0);
                if (g.activeInHierarchy) ActivationChanged(g, false);
                foreach (Component c in g.components.ToArray()) Remove(c);
                if (g.transform.parent != null) g.transform.parent.children.Remove(g.transform);
                g.destroyed = true;
                objects.Remove(g);
            }
            else if (o is Component c && !(c is Transform))
            {
                if (c is MonoBehaviour m && m.enabled && m.awoken && c.go.activeInHierarchy) Call(m, "OnDisable");
                Remove(c);
                c.go.components.Remove(c);
            }
            else o.destroyed = true;
        }

        static void Remove(Component c)
        {
            if (c is MonoBehaviour m)
            {
                foreach (Coroutine r in m.routines) r.done = true;
                invokes.RemoveAll(i => i.owner == m);
                if (m.awoken) Call(m, "OnDestroy");
            }
            c.destroyed = true;
        }

        internal static void AddInvoke(MonoBehaviour m, string method, float time, float rate)
        {
            invokes.Add(new Invocation { owner = m, method = method, at = Time.time + time, rate = rate });
        }

        internal static Coroutine StartRoutine(MonoBehaviour owner, IEnumerator routine, string method)
        {
            Coroutine c = new Coroutine { owner = owner, routine = routine, method = method };
            // On an inactive object the coroutine comes back already done and nothing is logged.
            // Unity refuses to start it and logs an error.
            if (routine == null || !owner.go.activeInHierarchy) { c.done = true; return c; }
            c.stack.Push(routine);
            owner.routines.Add(c);
            routines.Add(c);
            Step(c);
            return c;
        }

        static void Step(Coroutine c)
        {
            c.endOfFrame = false; c.waitFor = null; c.wakeAt = float.MaxValue;
            while (!c.done)
            {
                IEnumerator top = c.stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception e) { c.done = true; Report(e); return; }
                if (c.done) return;
                if (!more)
                {
                    c.stack.Pop();
                    if (c.stack.Count == 0) c.done = true;
                    continue;
                }
                object y = top.Current;
                if (y is IEnumerator nested) { c.stack.Push(nested); continue; }
                if (y is WaitForSeconds w) c.wakeAt = Time.time + w.seconds;
                else if (y is WaitForEndOfFrame) { c.endOfFrame = true; c.wakeAt = Time.time; }
                else if (y is Coroutine other) { c.waitFor = other; c.wakeAt = Time.time; }
                else c.wakeAt = Time.time + 0.0001f;
                return;
            }
        }

        static void Resume(bool endOfFrame)
        {
            routines.RemoveAll(c => c.done);
            foreach (Coroutine c in routines.ToList())
            {
                if (c.done || c.endOfFrame != endOfFrame || c.wakeAt > Time.time + 0.00001f) continue;
                if (c.waitFor != null && !c.waitFor.done) continue;
                if (c.owner.destroyed || !c.owner.go.activeInHierarchy) { c.done = true; continue; }
                Step(c);
            }
            foreach (GameObject g in objects.ToArray()) foreach (MonoBehaviour m in g.components.OfType<MonoBehaviour>()) m.routines.RemoveAll(r => r.done);
        }

        // ---- blank scene objects ----

        internal static Component AddBlank(GameObject g, Type type, int depth = 0)
        {
            Component c = (Component)Activator.CreateInstance(type, true);
            c.gameObject = g;
            g.components.Add(c);
            if (type.Assembly != typeof(Engine).Assembly && depth < 4) Fill(c, depth);
            Added(c);
            return c;
        }

        static void Fill(Component owner, int depth)
        {
            for (Type t = owner.GetType(); t != null && t.Assembly != typeof(Engine).Assembly; t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
                {
                    if (f.IsInitOnly || f.GetValue(owner) != null) continue;
                    if (f.FieldType.IsArray)
                    {
                        Type e = f.FieldType.GetElementType();
                        int n;
                        if (!lengths.TryGetValue(t.Name + "." + f.Name, out n) && !lengths.TryGetValue(f.Name, out n)) n = 0;
                        Array a = Array.CreateInstance(e, n);
                        GameObject group = null; // the elements' objects sit together under a group named after the field
                        for (int i = 0; i < n; i++)
                        {
                            object v = Blank(owner, e, f.Name, depth);
                            Transform at = v is GameObject g ? g.transform : (v as Component)?.transform;
                            if (at != null && at.parent == owner.transform)
                            {
                                if (group == null) { group = new GameObject(f.Name, true); group.transform.SetParent(owner.transform, false); }
                                at.SetParent(group.transform, false);
                            }
                            a.SetValue(v, i);
                        }
                        f.SetValue(owner, a);
                    }
                    else f.SetValue(owner, Blank(owner, f.FieldType, f.Name, depth));
                }
        }

        static object Blank(Component owner, Type type, string name, int depth)
        {
            if (type == typeof(string)) return "";
            if (type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type))
            {
                Component root = roots.FirstOrDefault(r => r.GetType() == type);
                if (root != null) return root;
                if (type.IsAbstract) return null;
                GameObject g = new GameObject(name, true);
                g.transform.SetParent(owner.transform, false);
                return type == typeof(GameObject) ? (object)g : type == typeof(Transform) || type == typeof(RectTransform) ? g.transform : AddBlank(g, type, depth + 1);
            }
            if (typeof(Object).IsAssignableFrom(type) && !type.IsAbstract)
            {
                Object o = (Object)Activator.CreateInstance(type, true);
                o.name = name;
                return o;
            }
            return null;
        }

        // ---- Instantiate ----

        internal static Object Clone(Object original, Transform parent)
        {
            GameObject source = original as GameObject ?? (original as Component)?.gameObject;
            if (source == null)
            {
                Object copy = original.Shallow();
                copy.name = original.name + "(Clone)";
                return copy;
            }
            Dictionary<object, object> map = new Dictionary<object, object>();
            bool wasBuilding = building;
            building = true;
            GameObject made = CopyTree(source, map);
            made.name = source.name + "(Clone)";
            foreach (object o in map.Values.ToList())
                if (o is Component c && !(c is Transform)) Remap(c, map);
            made.transform.SetParent(parent, false);
            building = wasBuilding;
            if (!building && made.activeInHierarchy)
                foreach (GameObject g in Tree(made).ToList()) foreach (Component c in g.components.ToArray()) Wake(c);
            return (Object)map[original];
        }

        static GameObject CopyTree(GameObject source, Dictionary<object, object> map)
        {
            GameObject g = new GameObject(source.name, source.blank) { active = source.active };
            map[source] = g;
            Transform from = source.transform, to = g.transform;
            to.localPosition = from.localPosition; to.localScale = from.localScale; to.localRotation = from.localRotation;
            ((RectTransform)to).sizeDelta = ((RectTransform)from).sizeDelta;
            map[from] = to;
            foreach (Component c in source.components)
            {
                if (c is Transform || c.destroyed) continue;
                Component copy = (Component)c.Shallow();
                copy.go = g;
                if (copy is MonoBehaviour m) { m.awoken = false; m.started = false; m.routines = new List<Coroutine>(); }
                g.components.Add(copy);
                map[c] = copy;
            }
            foreach (Transform child in from.children)
                CopyTree(child.go, map).transform.SetParent(to, false);
            return g;
        }

        static void Remap(Component c, Dictionary<object, object> map)
        {
            // Private fields are remapped here as well. Unity's Instantiate copies only serialized
            // fields and leaves non-serialized ones as a new instance would have them.
            for (Type t = c.GetType(); t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    object v = f.GetValue(c);
                    if (v is Array a)
                    {
                        Array copy = (Array)a.Clone();
                        for (int i = 0; i < copy.Length; i++) if (copy.GetValue(i) is object x && map.TryGetValue(x, out object y)) copy.SetValue(y, i);
                        f.SetValue(c, copy);
                    }
                    else if (v is IList list && v.GetType().IsGenericType)
                    {
                        IList copy = (IList)Activator.CreateInstance(v.GetType());
                        foreach (object x in list) copy.Add(x != null && map.TryGetValue(x, out object y) ? y : x);
                        f.SetValue(c, copy);
                    }
                    else if (v != null && map.TryGetValue(v, out object mapped)) f.SetValue(c, mapped);
                }
        }
    }
}
