// Plain stand-in for the game engine's player loop: it keeps the loaded scene's objects, calls the
// scripts' messages (Awake, OnEnable, Start, FixedUpdate, Update, OnDisable, OnDestroy) as the
// engine does, runs coroutines and invokes, moves the bodies and loads scenes through the builder
// that the host hands in. Nothing is drawn.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        static readonly List<GameObject> scene = new List<GameObject>();
        static readonly List<Object> toDestroy = new List<Object>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static readonly List<string> sceneNames = new List<string>();
        static string pendingScene;
        internal static AsyncOperation pendingAsync;
        internal static bool loading;
        static bool buildingPrefab;
        static float fixedAccumulator;
        static int frame;

        /// <summary>Builds the named scene's objects; false when the host has no such scene.</summary>
        public static Func<string, bool> sceneBuilder = name => false;
        public static string activeScene = "";
        public static bool quitRequested;
        public const float frameTime = 1f / 60f;

        internal static IEnumerable<GameObject> SceneObjects() => scene.Where(g => !g.destroyed).ToArray();

        /// <summary>Every object of the loaded scene, inactive ones included.</summary>
        public static GameObject FindAny(string name) => SceneObjects().FirstOrDefault(g => g.name == name);

        /// <summary>Makes an object that stays out of the scene, as a prefab asset does, for Instantiate.</summary>
        public static GameObject Prefab(string name, Action<GameObject> build)
        {
            buildingPrefab = true;
            try { var g = new GameObject(name); build(g); return g; }
            finally { buildingPrefab = false; }
        }

        internal static void Register(GameObject g)
        {
            if (buildingPrefab) return;
            g.inScene = true;
            scene.Add(g);
        }

        internal static void Added(Component c)
        {
            if (c is MonoBehaviour m && c.gameObject.inScene && !loading && c.gameObject.activeInHierarchy)
                Wake(m);
        }

        static void Wake(MonoBehaviour m)
        {
            if (!m.awoken) { m.awoken = true; Call(m, "Awake"); }
            if (m.enabled && !m.destroyed && m.gameObject.activeInHierarchy) Call(m, "OnEnable");
        }

        static IEnumerable<GameObject> Tree(GameObject g) => new[] { g }.Concat(g.transform.children.ToArray().SelectMany(t => Tree(t.gameObject)));
        static IEnumerable<GameObject> ActiveTree(GameObject g) => g.active ? new[] { g }.Concat(g.transform.children.ToArray().SelectMany(t => ActiveTree(t.gameObject))) : Enumerable.Empty<GameObject>();

        internal static void ActiveChanged(GameObject g, bool was)
        {
            if (!g.inScene || loading || was == g.activeInHierarchy) return;
            foreach (var o in new[] { g }.Concat(g.transform.children.ToArray().SelectMany(t => ActiveTree(t.gameObject))))
                foreach (var m in o.components.OfType<MonoBehaviour>().ToArray())
                {
                    if (!was) Wake(m);
                    else
                    {
                        m.coroutines.Clear();
                        if (m.enabled) Call(m, "OnDisable");
                    }
                }
        }

        internal static T Clone<T>(T original, Vector3? position, Quaternion? rotation) where T : Object
        {
            GameObject source = original as GameObject ?? (original as Component).gameObject;
            var map = new Dictionary<Object, Object>();
            GameObject copy = CopyTree(source, null, map);
            copy.name = source.name + "(Clone)";
            if (position.HasValue) copy.transform.position = position.Value;
            if (rotation.HasValue) copy.transform.rotation = rotation.Value;
            // References inside the copied objects point to their copies, as in the engine.
            foreach (var c in map.Values.OfType<Component>().Where(c => !(c is Transform)))
                for (Type t = c.GetType(); t != typeof(Component); t = t.BaseType)
                    foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        object v = f.GetValue(c);
                        // Only single references and arrays are redirected to the copies;
                        // references held in a List still point to the original, unlike the
                        // engine.
                        if (v is Object o && map.TryGetValue(o, out var mapped)) f.SetValue(c, mapped);
                        else if (v is Object[] array && array.Any(e => e != null && map.ContainsKey(e)))
                        {
                            var a = (Object[])array.Clone();
                            for (int i = 0; i < a.Length; i++)
                                if (a[i] != null && map.TryGetValue(a[i], out var m)) a[i] = m;
                            f.SetValue(c, a);
                        }
                    }
            if (copy.inScene && !loading)
                foreach (var m in Tree(copy).Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<MonoBehaviour>().ToArray())
                    Wake(m);
            return (T)map[original];
        }

        static GameObject CopyTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(source.name) { tag = source.tag, layer = source.layer, active = source.active };
            map[source] = copy;
            map[source.transform] = copy.transform;
            copy.transform.localPosition = source.transform.localPosition;
            copy.transform.localRotation = source.transform.localRotation;
            copy.transform.localScale = source.transform.localScale;
            if (parent != null) { copy.transform.parent = parent; copy.transform.localPosition = source.transform.localPosition; copy.transform.localScale = source.transform.localScale; }
            foreach (var c in source.components.Where(c => !(c is Transform)))
            {
                // A shallow copy of every field, private and unserialized ones included, so lists
                // and other objects are shared with the original; the engine copies only
                // serialized fields, and copies those by value.
                var cc = (Component)typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(c, null);
                cc.gameObject = copy;
                cc.Cloned();
                copy.components.Add(cc);
                map[c] = cc;
            }
            foreach (var child in source.transform.children.ToArray())
                CopyTree(child.gameObject, copy.transform, map);
            return copy;
        }

        // Destroyed at the end of the frame, with the children of a destroyed object.
        internal static void Destroy(Object o)
        {
            if (o != null && !toDestroy.Contains(o)) toDestroy.Add(o);
        }

        static void DestroyNow(Object o)
        {
            if (o.destroyed) return;
            if (o is Component c)
            {
                if (c is MonoBehaviour m)
                {
                    if (c.gameObject.activeInHierarchy && m.enabled && m.awoken) Call(m, "OnDisable");
                    if (m.awoken) Call(m, "OnDestroy");
                    m.coroutines.Clear();
                }
                c.destroyed = true;
                c.gameObject.components.Remove(c);
                return;
            }
            var g = (GameObject)o;
            foreach (var child in g.transform.children.ToArray()) DestroyNow(child.gameObject);
            foreach (var comp in g.components.ToArray()) if (!(comp is Transform)) DestroyNow(comp);
            g.transform.parent?.children.Remove(g.transform);
            g.destroyed = g.transform.destroyed = true;
            scene.Remove(g);
        }

        /// <summary>Calls a script's method by name, private ones too; null when it has none.</summary>
        public static object Call(Component c, string name, params object[] args)
        {
            var key = (c.GetType(), name + "/" + args.Length);
            if (!methods.TryGetValue(key, out var m))
            {
                for (Type t = c.GetType(); t != null && m == null; t = t.BaseType)
                    m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(x => x.Name == name && x.GetParameters().Length == args.Length);
                methods[key] = m;
            }
            if (m == null) return null;
            try { return m.Invoke(c, args); }
            catch (TargetInvocationException e) { Debug.Log(e.InnerException); return null; }
        }

        internal static void Step(Coroutine c)
        {
            bool more;
            try { more = c.routine.MoveNext(); }
            catch (Exception e) { Debug.Log(e); more = false; }
            if (!more) { c.done = true; c.owner.coroutines.Remove(c); return; }
            c.resumeFrame = frame + 1;
            // Any other yielded value, such as another coroutine or an AsyncOperation, waits just
            // one frame here, unlike the engine, which waits for it to finish.
            c.resumeAt = c.routine.Current is WaitForSeconds w ? Time.now + w.seconds : 0.0;
        }

        static IEnumerable<MonoBehaviour> Running() =>
            SceneObjects().Where(g => g.activeInHierarchy).SelectMany(g => g.components.ToArray()).OfType<MonoBehaviour>().Where(m => m.enabled && !m.destroyed);

        static void Each(string message)
        {
            foreach (var m in Running().ToArray())
                if (!m.destroyed && m.enabled && m.gameObject.activeInHierarchy)
                {
                    if (!m.started) { m.started = true; Call(m, "Start"); }
                    if (!m.destroyed && m.enabled) Call(m, message);
                }
        }

        /// <summary>Plays one frame of 1/60 s.</summary>
        public static void Frame()
        {
            frame++;
            // Every frame lasts exactly frameTime, unlike the engine, whose frame time follows the
            // real clock.
            Time.unscaledDeltaTime = frameTime;
            Time.deltaTime = frameTime * Time.timeScale;
            Time.now += Time.deltaTime;
            StartNew();
            fixedAccumulator += Time.deltaTime;
            while (Time.timeScale > 0 && fixedAccumulator >= Time.fixedDeltaTime - 1e-6f)
            {
                fixedAccumulator -= Time.fixedDeltaTime;
                Time.deltaTime = Time.fixedDeltaTime;
                Each("FixedUpdate");
                Physics2D.Simulate(Time.fixedDeltaTime);
                Physics.Simulate(Time.fixedDeltaTime);
            }
            Time.deltaTime = frameTime * Time.timeScale;
            Each("Update");
            foreach (var m in SceneObjects().SelectMany(g => g.components.ToArray()).OfType<MonoBehaviour>().ToArray())
            {
                foreach (var inv in m.invokes.ToArray())
                    for (var i = inv; m.invokes.Contains(i) && Time.now >= i.at && !m.destroyed;)
                    {
                        m.invokes.Remove(i);
                        if (i.repeat >= 0) { i = (i.method, i.at + Math.Max(i.repeat, 0.001f), i.repeat); m.invokes.Add(i); }
                        Call(m, i.method);
                    }
                foreach (var c in m.coroutines.ToArray())
                    if (!c.done && frame >= c.resumeFrame && Time.now >= c.resumeAt && m.coroutines.Contains(c)) Step(c);
            }
            while (toDestroy.Count > 0)
            {
                var o = toDestroy[0];
                toDestroy.RemoveAt(0);
                DestroyNow(o);
            }
            Input.EndFrame();
            // Progress climbs 0.45 a frame whatever the scene: 0.45, then 0.9, then about 1.35 on
            // the third frame, when the scene loads; in the engine progress follows the real
            // loading and never goes past 1.
            if (pendingAsync != null && (pendingAsync.progress += 0.45f) >= 0.9f && pendingAsync.started++ > 0)
            {
                pendingAsync.isDone = true;
                pendingScene = pendingAsync.scene;
                pendingAsync = null;
            }
            LoadPending();
        }

        /// <summary>Calls Start on the running scripts that have not had it: before their first frame or contact.</summary>
        public static void StartNew()
        {
            foreach (var m in Running().ToArray())
                if (!m.started) { m.started = true; Call(m, "Start"); }
        }

        internal static void RequestLoad(string name) => pendingScene = name;

        /// <summary>Loads the scene that a script asked for, if any: the engine does so at the end of the frame.</summary>
        public static void LoadPending()
        {
            if (pendingScene == null) return;
            string name = pendingScene;
            pendingScene = null;
            LoadScene(name);
        }

        /// <summary>Destroys the scene's objects and asks the host to build the named scene.</summary>
        public static void LoadScene(string name)
        {
            foreach (var g in scene.ToArray()) if (g.transform.parent == null) DestroyNow(g);
            scene.Clear();
            toDestroy.Clear();
            pendingAsync = null;
            if (!sceneNames.Contains(name)) sceneNames.Add(name);
            activeScene = name;
            Console.WriteLine("scene " + name);
            loading = true;
            try
            {
                if (!sceneBuilder(name)) Console.WriteLine("no scene " + name + " is built by this host");
            }
            finally { loading = false; }
            foreach (var g in SceneObjects().Where(g => g.activeInHierarchy).ToArray())
                foreach (var m in g.components.OfType<MonoBehaviour>().ToArray())
                    Wake(m);
        }

        /// <summary>
        /// Indices follow the order in which scenes are first loaded or asked about, not a fixed
        /// build list as in the engine, so an index names no scene until that scene's name has been
        /// used.
        /// </summary>
        internal static int SceneIndex(string name)
        {
            if (!sceneNames.Contains(name)) sceneNames.Add(name);
            return sceneNames.IndexOf(name);
        }

        internal static string SceneName(int index) => sceneNames[index];
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class AsyncOperation
    {
        internal string scene;
        internal int started;
        public float progress { get; internal set; }
        public bool isDone { get; internal set; }
    }
}
