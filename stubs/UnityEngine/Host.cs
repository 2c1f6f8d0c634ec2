/*
 * Host side of the engine stand-in, not engine API: what the engine's player loop would do, for
 * the example and the tests. It registers scenes by build index and name, makes prefab assets
 * that run nothing until instantiated, runs frames (messages, invokes, coroutines, destroys,
 * scene loads), sets keys, mouse and tilt, keeps the log, and starts afresh for the next run.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    /// <summary>
    /// Plays the part of the player loop for the host. Objects built inside Build or a clone
    /// receive no messages until the outermost call ends, and prefab objects stay out of the scene
    /// list. Each Frame advances async loads, time and FixedUpdate, then Start, Update, invokes,
    /// coroutines, LateUpdate, end-of-frame coroutines, queued destroys and finally any requested
    /// scene load.
    /// </summary>
    public static class EngineHost
    {
        internal class Invocation { public string method; public float due, repeat; }
        class Pending { public Object obj; public float due; }
        class SceneEntry { public int index; public string name; public Action build; }

        static readonly List<GameObject> sceneObjects = new List<GameObject>();
        static readonly List<Pending> destroyQueue = new List<Pending>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static readonly List<SceneEntry> scenes = new List<SceneEntry>();
        static readonly List<AsyncOperation> loads = new List<AsyncOperation>();
        static SceneEntry pendingScene;
        static int buildDepth, prefabDepth, frame;
        static float fixedAccumulator;

        public static readonly List<(LogType type, string message)> Log = new List<(LogType, string)>();
        public static event Action<string> SceneLoaded;
        public static bool QuitRequested;
        public static Scene ActiveScene;
        internal static List<GameObject> SceneObjects => sceneObjects.Where(g => !g.destroyed).ToList();
        public static IReadOnlyList<GameObject> Objects => SceneObjects;

        // ---- scenes and prefabs ----
        public static void AddScene(int buildIndex, string name, Action build)
        {
            scenes.RemoveAll(s => s.index == buildIndex);
            scenes.Add(new SceneEntry { index = buildIndex, name = name, build = build });
        }
        public static void LoadScene(int buildIndex) => DoLoad(Scene(buildIndex, null));
        internal static void RequestLoad(int index, string name) => pendingScene = Scene(index, name);
        internal static AsyncOperation RequestLoadAsync(int index, string name)
        {
            var op = new AsyncOperation { target = Scene(index, name) };
            loads.Add(op);
            return op;
        }
        static SceneEntry Scene(int index, string name)
        {
            var s = scenes.FirstOrDefault(e => name != null ? e.name == name : e.index == index);
            if (s == null) throw new ArgumentException($"Scene '{name ?? index.ToString()}' couldn't be loaded because it has not been added to the build settings");
            return s;
        }
        static void DoLoad(SceneEntry s)
        {
            foreach (var g in sceneObjects.Where(g => g.transform.parent == null).ToList()) DestroyNow(g);
            sceneObjects.Clear();
            destroyQueue.Clear();
            ActiveScene = new Scene(s.index, s.name);
            Debug.Log($"Loaded scene {s.index} \"{s.name}\"");
            Build(s.build);
            SceneLoaded?.Invoke(s.name);
        }

        /// <summary>Runs <paramref name="build"/> with no messages sent, then wakes what it made, as a scene load does.</summary>
        public static void Build(Action build)
        {
            int before = sceneObjects.Count;
            buildDepth++;
            try { build(); }
            finally { buildDepth--; }
            if (buildDepth == 0)
                foreach (var g in sceneObjects.Skip(before).Where(g => g.transform.parent == null).ToList()) Refresh(g);
        }

        /// <summary>A prefab asset: objects made by <paramref name="build"/> run nothing until instantiated.</summary>
        public static GameObject Prefab(string name, Action<GameObject> build = null)
        {
            prefabDepth++;
            try
            {
                var root = new GameObject(name);
                build?.Invoke(root);
                return root;
            }
            finally { prefabDepth--; }
        }

        internal static void Register(GameObject g)
        {
            if (prefabDepth > 0) g.isAsset = true;
            else sceneObjects.Add(g);
        }

        // ---- messages ----
        internal static MethodInfo FindMethod(Type type, string name)
        {
            if (methods.TryGetValue((type, name), out var m)) return m;
            for (var t = type; t != null && t != typeof(MonoBehaviour) && m == null; t = t.BaseType)
                m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .Where(x => x.Name == name).OrderBy(x => x.GetParameters().Length).FirstOrDefault();
            return methods[(type, name)] = m;
        }

        internal static object Call(MonoBehaviour target, string name, params object[] args)
        {
            var m = FindMethod(target.GetType(), name);
            if (m == null) return null;
            var ps = m.GetParameters();
            var actual = new object[ps.Length];
            for (int i = 0; i < ps.Length; i++) actual[i] = i < args.Length ? args[i] : ps[i].HasDefaultValue ? ps[i].DefaultValue : null;
            try
            {
                var r = m.Invoke(target, actual);
                if (r is IEnumerator e && name == "Start") target.StartCoroutine(e);
                return r;
            }
            catch (TargetInvocationException ex) { Debug.LogException(ex.InnerException); }
            return null;
        }

        /// <summary>Sends Awake, OnEnable and OnDisable below <paramref name="g"/> as its activity changed.</summary>
        internal static void Refresh(GameObject g)
        {
            if (buildDepth > 0 || g.isAsset || g.destroyed) return;
            foreach (var c in g.components.OfType<MonoBehaviour>().ToList())
            {
                if (c.destroyed || g.destroyed) continue;
                bool activeNow = g.activeInHierarchy;
                if (activeNow && !c.awoken) { c.awoken = true; Call(c, "Awake"); }
                bool want = g.activeInHierarchy && c.enabled && !c.destroyed;
                if (want && !c.enabledState) { c.enabledState = true; Call(c, "OnEnable"); }
                else if (!want && c.enabledState) { c.enabledState = false; Call(c, "OnDisable"); }
                if (!g.activeInHierarchy) foreach (var co in c.coroutines) co.done = true;
            }
            foreach (var child in g.transform.children.ToList()) Refresh(child.gameObject);
        }

        static List<MonoBehaviour> Behaviours() => sceneObjects.ToList().SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
        static void Send(string message)
        {
            foreach (var b in Behaviours())
                if (b.enabledState && !b.destroyed && b.started) Call(b, message);
        }
        public static void SendAll(string message, object arg)
        {
            foreach (var b in Behaviours()) if (b.enabledState && !b.destroyed) Call(b, message, arg);
        }

        // ---- the frame ----
        public static void Frame(float dt = 1f / 60f)
        {
            frame++;
            foreach (var op in loads.ToList())
            {
                // Progress here is a fixed step rather than real loading: each frame adds 0.3 up
                // to 0.9. Starting from 0, it reads 0.3, 0.6 and then 0.9. With activation
                // allowed, the scene therefore loads at the end of the third frame, whereas
                // Unity's progress follows the actual load.
                op.progress = Math.Min(0.9f, op.progress + 0.3f);
                if (op.progress >= 0.9f && op.allowSceneActivation) { loads.Remove(op); op.progress = 1f; op.isDone = true; pendingScene = (SceneEntry)op.target; }
            }
            Time.deltaTime = dt * Time.timeScale;
            // Unity averages smoothDeltaTime over recent frames; this stub just copies the current
            // deltaTime.
            Time.smoothDeltaTime = Time.deltaTime;
            fixedAccumulator += Time.deltaTime;
            Time.time += Time.deltaTime;
            float frameDelta = Time.deltaTime;
            // Unity caps the fixed steps in one frame through maximumDeltaTime; nothing caps them
            // here. A Frame(1f) with a fixedDeltaTime of 0.02 therefore sends about fifty
            // FixedUpdate messages in one call.
            while (fixedAccumulator >= Time.fixedDeltaTime && Time.fixedDeltaTime > 0)
            {
                fixedAccumulator -= Time.fixedDeltaTime;
                Time.deltaTime = Time.fixedDeltaTime;
                Send("FixedUpdate");
            }
            Time.deltaTime = frameDelta;
            foreach (var b in Behaviours())
                if (b.enabledState && !b.started && !b.destroyed) { b.started = true; Call(b, "Start"); }
            Send("Update");
            RunInvokes();
            RunCoroutines(false);
            Send("LateUpdate");
            RunCoroutines(true);
            Input.EndFrame();
            foreach (var p in destroyQueue.Where(p => p.due <= Time.time).ToList()) { destroyQueue.Remove(p); DestroyNow(p.obj); }
            if (pendingScene != null) { var s = pendingScene; pendingScene = null; DoLoad(s); }
        }

        /// <summary>Runs frames of <paramref name="dt"/> until <paramref name="seconds"/> of real time have passed.</summary>
        public static void Run(float seconds, float dt = 1f / 60f)
        {
            for (float t = 0; t < seconds - 1e-4f && !QuitRequested; t += dt) Frame(dt);
        }

        static void RunInvokes()
        {
            foreach (var b in Behaviours())
            {
                foreach (var i in b.invokes.Where(i => i.due <= Time.time).OrderBy(i => i.due).ToList())
                {
                    if (b.destroyed || !b.invokes.Contains(i)) continue;
                    if (i.repeat > 0) i.due += i.repeat; else b.invokes.Remove(i);
                    Call(b, i.method);
                }
            }
        }

        static void RunCoroutines(bool endOfFrame)
        {
            foreach (var b in Behaviours())
            {
                foreach (var c in b.coroutines.ToList())
                {
                    if (c.done || c.atEndOfFrame != endOfFrame || c.lastFrame == frame) continue;
                    if (c.waitingFor is Coroutine w && !w.done) continue;
                    if (c.waitingFor is AsyncOperation op && !op.isDone) continue;
                    if (c.resumeAt > Time.time) continue;
                    Step(b, c);
                }
                b.coroutines.RemoveAll(c => c.done);
            }
        }

        internal static void Step(MonoBehaviour owner, Coroutine c)
        {
            c.waitingFor = null; c.resumeAt = 0; c.atEndOfFrame = false; c.lastFrame = frame;
            while (!c.done && c.stack.Count > 0)
            {
                var e = c.stack.Peek();
                bool moved;
                try { moved = e.MoveNext(); }
                catch (Exception ex) { Debug.LogException(ex); c.done = true; return; }
                if (!moved) { c.stack.Pop(); continue; }
                switch (e.Current)
                {
                    case IEnumerator nested: c.stack.Push(nested); continue;
                    case WaitForSeconds w: c.resumeAt = Time.time + w.seconds; return;
                    case WaitForEndOfFrame _: c.atEndOfFrame = true; return;
                    case Coroutine other: c.waitingFor = other; return;
                    case AsyncOperation op: c.waitingFor = op; return;
                    default: return;
                }
            }
            c.done = true;
        }

        // ---- destroy and instantiate ----
        internal static void ScheduleDestroy(Object obj, float t) => destroyQueue.Add(new Pending { obj = obj, due = Time.time + t });

        internal static void DestroyNow(Object obj)
        {
            if (obj is null || obj.destroyed) return;
            if (obj is GameObject g)
            {
                foreach (var child in g.transform.children.ToList()) DestroyNow(child.gameObject);
                foreach (var c in g.components.ToList()) DestroyComponent(c);
                g.destroyed = true;
                g.transform.parentTransform?.children.Remove(g.transform);
                sceneObjects.Remove(g);
            }
            else if (obj is Transform t) DestroyNow(t.gameObject);
            else if (obj is Component c) { DestroyComponent(c); c.gameObject.components.Remove(c); }
            else obj.destroyed = true;
        }
        static void DestroyComponent(Component c)
        {
            if (c is MonoBehaviour b && !b.destroyed)
            {
                if (b.enabledState) { b.enabledState = false; Call(b, "OnDisable"); }
                if (b.awoken) Call(b, "OnDestroy");
                foreach (var co in b.coroutines) co.done = true;
                b.invokes.Clear();
            }
            c.destroyed = true;
        }

        internal static Object Clone(Object original, Vector3? position, Quaternion? rotation)
        {
            if (original is null) throw new ArgumentException("The Object you want to instantiate is null.");
            var root = original as GameObject ?? ((Component)original).gameObject;
            var map = new Dictionary<Object, Object>();
            GameObject copy;
            buildDepth++;
            try
            {
                copy = CopyTree(root, null, map);
                copy.name = root.name + "(Clone)";
                foreach (var pair in map.Where(p => p.Key is Component).ToList()) CopyFields(pair.Key, pair.Value, map);
                if (position.HasValue) copy.transform.position = position.Value;
                if (rotation.HasValue) copy.transform.rotation = rotation.Value;
            }
            finally { buildDepth--; }
            Refresh(copy);
            return map[original];
        }

        static GameObject CopyTree(GameObject src, Transform parent, Dictionary<Object, Object> map)
        {
            var dst = new GameObject(src.name) { tag = src.tag, layer = src.layer };
            dst.active = src.active;
            map[src] = dst;
            map[src.transform] = dst.transform;
            var t = dst.transform;
            t.localPosition = src.transform.localPosition; t.localRotation = src.transform.localRotation; t.localScale = src.transform.localScale;
            if (parent != null) { t.parentTransform = parent; parent.children.Add(t); }
            foreach (var c in src.components.Where(c => !(c is Transform)))
            {
                var n = (Component)Activator.CreateInstance(c.GetType(), true);
                n.gameObject = dst;
                dst.components.Add(n);
                map[c] = n;
            }
            foreach (var child in src.transform.children) CopyTree(child.gameObject, t, map);
            return dst;
        }

        static readonly Type[] engineBases = { typeof(MonoBehaviour), typeof(Behaviour), typeof(Component), typeof(Object), typeof(Transform) };
        /// <summary>
        /// Unity's Instantiate copies only serialized fields. This stub copies every non-readonly
        /// field declared below the engine base types, private and non-serialized ones included.
        /// Readonly fields keep whatever the new instance's constructor gave them.
        /// </summary>
        static void CopyFields(Object src, Object dst, Dictionary<Object, Object> map)
        {
            if (src is Behaviour sb) ((Behaviour)dst).isEnabled = sb.isEnabled;
            for (var type = src.GetType(); type != null && !engineBases.Contains(type); type = type.BaseType)
                foreach (var f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (!f.IsInitOnly) f.SetValue(dst, Remap(f.GetValue(src), map));
        }
        /// <summary>
        /// Arrays are cloned, and lists whose element type is an engine Object are rebuilt with
        /// remapped items. Any other list or reference value ends up shared by the original and the
        /// copy, whereas Unity gives a copy its own serialized lists.
        /// </summary>
        static object Remap(object value, Dictionary<Object, Object> map)
        {
            switch (value)
            {
                case Object o: return map.TryGetValue(o, out var m) ? m : o;
                case Array a:
                    var copy = (Array)a.Clone();
                    if (!a.GetType().GetElementType().IsValueType)
                        for (int i = 0; i < a.Length; i++) copy.SetValue(Remap(a.GetValue(i), map), i);
                    return copy;
                case IList list when value.GetType().IsGenericType && typeof(Object).IsAssignableFrom(value.GetType().GetGenericArguments()[0]):
                    var l = (IList)Activator.CreateInstance(value.GetType());
                    foreach (var item in list) l.Add(Remap(item, map));
                    return l;
                default: return value;
            }
        }

        // ---- input ----
        public static void Press(KeyCode key) => Input.Press(key);
        public static void Release(KeyCode key) => Input.Release(key);
        public static void Tilt(Vector3 acceleration) => Input.acceleration = acceleration;
        public static void ClickMouse(Vector3 screenPosition) { Input.mousePosition = screenPosition; Input.mouseUp = true; }

        /// <summary>Sends the contact message that the engine would send when two colliders meet.</summary>
        public static void Trigger(GameObject receiver, Collider other) => receiver.SendMessage("OnTriggerEnter", other);
        /// <summary>
        /// Like Trigger, these helpers send to the given receiver only, unlike Unity, where a
        /// contact message also reaches the other object of the pair.
        /// </summary>
        public static void TriggerExit(GameObject receiver, Collider other) => receiver.SendMessage("OnTriggerExit", other);
        public static void Collide(GameObject receiver, Collider other) => receiver.SendMessage("OnCollisionEnter", new Collision(other));

        public static IEnumerable<string> Errors => Log.Where(l => l.type == LogType.Exception || l.type == LogType.Error).Select(l => l.message);
        public static IEnumerable<string> Exceptions => Log.Where(l => l.type == LogType.Exception).Select(l => l.message);

        /// <summary>Starts afresh: no objects, time, prefs, log, input or pending loads.</summary>
        public static void Reset()
        {
            buildDepth = prefabDepth = 0;
            foreach (var g in sceneObjects.ToList()) g.destroyed = true;
            sceneObjects.Clear(); destroyQueue.Clear(); loads.Clear(); pendingScene = null;
            Log.Clear(); QuitRequested = false; frame = 0; fixedAccumulator = 0;
            Time.Reset(); PlayerPrefs.DeleteAll(); Input.Reset(); Physics.Reset(); Application.Reset();
            AudioListener.pause = false; AudioListener.volume = 1f; QualitySettings.level = 0;
            RenderSettings.skybox = null;
            // The fixed seed makes every run draw the same numbers, unlike Unity, which starts
            // from a different seed each session.
            Random.InitState(1);
            ActiveScene = default;
        }
    }
}
