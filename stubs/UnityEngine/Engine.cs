// Stand-in for the Unity engine's player loop: not part of the engine's API. It keeps the objects
// of the loaded scene, calls the scripts' messages by name as the engine does (Awake, OnEnable,
// Start, Update, coroutines, LateUpdate, OnDisable, OnDestroy), clones objects, swaps scenes and
// runs fixed frames of 1/60 s. The example host drives it; nothing is drawn or heard.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        public const float FrameTime = 1f / 60f;
        // Where printed messages go (Debug.Log, print, Application.OpenURL, script exceptions).
        public static TextWriter Log = Console.Out;
        // Exceptions thrown by scripts; each is printed and the frame goes on.
        public static readonly List<Exception> Errors = new List<Exception>();
        // Sounds played since the host last took them: "source: clip".
        public static readonly List<string> Played = new List<string>();
        // The project's layer names by index (the engine's tag manager).
        public static readonly string[] LayerNames = new string[32];

        static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<GameObject> building = new List<GameObject>();
        static int suspended;
        static readonly List<Object> destroyQueue = new List<Object>();
        static readonly Dictionary<int, KeyValuePair<string, Action>> scenes = new Dictionary<int, KeyValuePair<string, Action>>();
        internal static int activeScene = -1;
        static int? pendingScene;
        internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        static readonly HashSet<KeyCode> keysPressed = new HashSet<KeyCode>();
        internal static Touch[] touches = new Touch[0];
        internal static readonly List<Collider2D> colliders = new List<Collider2D>();
        static readonly HashSet<Tuple<Collider2D, Collider2D>> overlaps = new HashSet<Tuple<Collider2D, Collider2D>>();
        static string prefsFile = "game.prefs.json";

        static Engine() { Reset(null); }

        // Empties the world and the clock; the scenes stay registered. Tests start each case here.
        public static void Reset(string prefs)
        {
            foreach (GameObject go in objects.ToArray()) DestroyNow(go);
            objects.Clear(); building.Clear(); destroyQueue.Clear(); routines.Clear(); colliders.Clear(); overlaps.Clear();
            keysDown.Clear(); keysPressed.Clear(); touches = new Touch[0]; Errors.Clear(); Played.Clear();
            activeScene = -1; pendingScene = null;
            Time.timeScale = 1; Time.time = 0; Time.deltaTime = 0; Time.frameCount = 0;
            string[] defaults = { "Default", "TransparentFX", "Ignore Raycast", null, "Water", "UI" };
            Array.Clear(LayerNames, 0, LayerNames.Length);
            defaults.CopyTo(LayerNames, 0);
            if (prefs != null) PrefsFile = prefs;
        }

        // The file that keeps PlayerPrefs between starts.
        public static string PrefsFile
        {
            get { return prefsFile; }
            set { prefsFile = value; PlayerPrefs.Load(); }
        }

        public static void RegisterScene(int buildIndex, string name, Action build)
        {
            scenes[buildIndex] = new KeyValuePair<string, Action>(name, build);
        }
        internal static string SceneName(int index) { return scenes.ContainsKey(index) ? scenes[index].Key : null; }
        internal static void RequestLoad(int index) { pendingScene = index; }
        internal static void RequestLoad(string name)
        {
            foreach (var s in scenes) if (s.Value.Key == name) { pendingScene = s.Key; return; }
            Debug.LogError("Scene '" + name + "' is not in the build");
        }

        // Loads a scene at once, as the engine loads the first scene of the build.
        public static void Start(int buildIndex) { LoadNow(buildIndex); }

        static void LoadNow(int index)
        {
            pendingScene = null;
            foreach (GameObject go in objects.ToArray())
                if (go.transform.parent == null && !go.keepOnLoad) DestroyNow(go);
            activeScene = index;
            building.Clear();
            suspended++;
            try { scenes[index].Value(); }
            finally { suspended--; }
            GameObject[] made = building.ToArray();
            building.Clear();
            foreach (GameObject go in made) go.pending = false;
            foreach (GameObject go in made) SyncSelf(go);
        }

        // Marks a built object and its children as a template (a prefab): no frames, no look-ups.
        public static GameObject Prefab(GameObject go)
        {
            go.prefab = true;
            go.pending = false;
            objects.Remove(go);
            building.Remove(go);
            foreach (Transform child in go.transform.children) Prefab(child.gameObject);
            return go;
        }

        public static void PressKey(KeyCode key) { keysPressed.Add(key); }
        public static void SetTouches(params Vector2[] positions)
        {
            touches = positions.Select(p => new Touch { position = p }).ToArray();
        }
        // The app leaves (true) or comes back (false).
        public static void ApplicationPause(bool paused)
        {
            ForEachLive("OnApplicationPause", paused);
        }

        // Root objects of the loaded scene (not the DontDestroyOnLoad ones), in the order they were made.
        public static IEnumerable<GameObject> Roots() { return objects.Where(go => go.transform.parent == null && !go.keepOnLoad).ToArray(); }
        public static IEnumerable<GameObject> AllObjects() { return objects.ToArray(); }
        internal static IEnumerable<GameObject> LiveObjects() { return objects.Where(go => go.activeInHierarchy); }

        public static void Run(float seconds)
        {
            int frames = Mathf.RoundToInt(seconds / FrameTime);
            for (int i = 0; i < frames; i++) Frame();
        }

        public static void Frame()
        {
            Time.frameCount++;
            // Every frame lasts exactly 1/60 s times timeScale, unlike Unity, where deltaTime
            // follows real elapsed time.
            Time.deltaTime = FrameTime * Time.timeScale;
            Time.time += Time.deltaTime;
            keysDown.Clear();
            keysDown.UnionWith(keysPressed);
            keysPressed.Clear();
            endOfFrameDone = false;
            Canvas.PlaceAll();
            ForEachLive("Start", null);
            // Trigger checks run once per rendered frame, before Update, unlike Unity, which
            // checks them in its fixed physics steps.
            if (Time.timeScale > 0) Triggers();
            ForEachLive("Update", null);
            RunRoutines(false);
            foreach (GameObject go in LiveObjects().ToArray())
                foreach (Animator a in go.components.OfType<Animator>().ToArray())
                    if (a.live) a.Tick(Time.deltaTime);
            ForEachLive("LateUpdate", null);
            RunRoutines(true);
            endOfFrameDone = true;
            foreach (Object o in destroyQueue.ToArray()) DestroyNow(o);
            destroyQueue.Clear();
            if (pendingScene.HasValue) LoadNow(pendingScene.Value);
        }

        // Sends a message to every live script; Update and LateUpdate only reach started ones.
        static void ForEachLive(string message, object arg)
        {
            foreach (GameObject go in objects.ToArray())
            {
                if (!go.activeInHierarchy) continue;
                foreach (Component c in go.components.ToArray())
                {
                    if (!c.live || c.destroyed) continue;
                    if (message == "Start")
                    {
                        if (c.started) continue;
                        c.started = true;
                        if (Call(c, "Start") is IEnumerator e) StartCoroutine((MonoBehaviour)c, e);
                    }
                    else if (arg != null) Call(c, message, arg);
                    else if (c.started) Call(c, message);
                }
            }
        }

        // ---- objects and their lifecycle ----

        internal static void Register(GameObject go)
        {
            objects.Add(go);
            if (suspended > 0)
            {
                go.pending = true;
                building.Add(go);
            }
        }

        internal static void Added(Component c)
        {
            if (c is Collider2D col) colliders.Add(col);
        }

        // Brings the object and its children up to date with their active and enabled state.
        internal static void Sync(GameObject go)
        {
            if (go.pending || go.prefab || go.destroyed) return;
            SyncSelf(go);
            foreach (Transform child in go.transform.children.ToArray()) Sync(child.gameObject);
        }

        static void SyncSelf(GameObject go)
        {
            if (go.pending || go.prefab || go.destroyed) return;
            foreach (Component c in go.components.ToArray())
            {
                if (c.destroyed) continue;
                if (go.activeInHierarchy && !c.awoken)
                {
                    c.awoken = true;
                    Call(c, "Awake");
                }
                bool live = go.activeInHierarchy && !c.destroyed && (!(c is Behaviour b) || b.enabledState);
                if (live && !c.live)
                {
                    c.live = true;
                    Call(c, "OnEnable");
                }
                else if (!live && c.live)
                {
                    c.live = false;
                    Call(c, "OnDisable");
                }
                if (!go.activeInHierarchy && c is MonoBehaviour m) StopCoroutines(m);
            }
        }

        internal static void DestroyLater(Object o)
        {
            if (o && !destroyQueue.Contains(o)) destroyQueue.Add(o);
        }

        internal static void DestroyNow(Object o)
        {
            if (o is null || o.destroyed) return;
            if (o is GameObject go)
            {
                go.dying = true;
                Sync(go);
                foreach (Transform child in go.transform.children.ToArray()) DestroyNow(child.gameObject);
                foreach (Component c in go.components.ToArray()) DestroyNow(c);
                go.destroyed = true;
                objects.Remove(go);
                if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
            }
            else if (o is Component c)
            {
                if (c.live)
                {
                    c.live = false;
                    Call(c, "OnDisable");
                }
                if (c is MonoBehaviour m) StopCoroutines(m);
                if (c.awoken) Call(c, "OnDestroy");
                c.destroyed = true;
                colliders.Remove(c as Collider2D);
                if (!(c is Transform)) c.gameObject.components.Remove(c);
            }
            else o.destroyed = true;
        }

        // ---- messages ----

        static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();

        // Calls a script's message by name; what it throws is printed and play goes on.
        public static object Call(object target, string message, params object[] args)
        {
            MethodInfo m = Method(target.GetType(), message, args.Length);
            if (m == null) return null;
            try { return m.Invoke(target, args); }
            catch (TargetInvocationException e)
            {
                Errors.Add(e.InnerException);
                Log.WriteLine("Exception in " + target.GetType().Name + "." + message + ": " + e.InnerException);
                return null;
            }
        }

        internal static MethodInfo Method(Type type, string name, int arguments)
        {
            var key = (type, name, arguments);
            if (methods.TryGetValue(key, out MethodInfo found)) return found;
            for (Type t = type; t != null && found == null; t = t.BaseType)
                found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(m => m.Name == name && m.GetParameters().Length == arguments);
            return methods[key] = found;
        }

        // ---- coroutines ----

        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public int frame;
            public float resumeAt;
            public bool endOfFrame, stopped;
        }
        static readonly List<Routine> routines = new List<Routine>();
        static bool endOfFrameDone;

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator body)
        {
            if (!owner.gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because " + owner.name + " is inactive");
                return null;
            }
            var r = new Routine { owner = owner, body = body };
            routines.Add(r);
            Step(r);
            return new Coroutine();
        }

        internal static void StopCoroutine(MonoBehaviour owner, IEnumerator body)
        {
            foreach (Routine r in routines.Where(r => r.owner == (object)owner && r.body == body).ToArray()) Stop(r);
        }
        internal static void StopCoroutines(MonoBehaviour owner)
        {
            foreach (Routine r in routines.Where(r => r.owner == (object)owner).ToArray()) Stop(r);
        }
        static void Stop(Routine r) { r.stopped = true; routines.Remove(r); }

        static void Step(Routine r)
        {
            bool more;
            try { more = r.body.MoveNext(); }
            catch (Exception e)
            {
                Errors.Add(e);
                Log.WriteLine("Exception in coroutine of " + r.owner.GetType().Name + ": " + e);
                more = false;
            }
            if (!more || r.stopped) { Stop(r); return; }
            object wait = r.body.Current;
            r.frame = Time.frameCount;
            r.endOfFrame = wait is WaitForEndOfFrame;
            if (r.endOfFrame && endOfFrameDone) r.frame++;
            // Any other yielded value, a started Coroutine included, resumes on the next frame.
            // Unity waits for a yielded coroutine to finish.
            r.resumeAt = wait is WaitForSeconds w ? Time.time + w.seconds : 0;
        }

        static void RunRoutines(bool endOfFrame)
        {
            foreach (Routine r in routines.ToArray())
            {
                if (r.stopped || r.endOfFrame != endOfFrame) continue;
                bool ready = endOfFrame ? Time.frameCount >= r.frame : Time.frameCount > r.frame && Time.time >= r.resumeAt;
                if (ready) Step(r);
            }
        }

        // ---- physics: trigger messages when two boxes, one a trigger, begin to overlap ----

        static void Triggers()
        {
            Collider2D[] live = colliders.Where(c => c.live).ToArray();
            var now = new HashSet<Tuple<Collider2D, Collider2D>>();
            var entered = new List<Tuple<Collider2D, Collider2D>>();
            for (int i = 0; i < live.Length; i++)
                for (int j = i + 1; j < live.Length; j++)
                {
                    Collider2D a = live[i], b = live[j];
                    // No Rigidbody2D is needed and the layer collision matrix is not consulted
                    // here. Unity sends trigger messages only when one of the pair has a
                    // Rigidbody2D and their layers collide.
                    if (!(a.isTrigger || b.isTrigger) || a.gameObject == b.gameObject || !a.Overlaps(b)) continue;
                    var pair = Tuple.Create(a, b);
                    now.Add(pair);
                    if (!overlaps.Contains(pair)) entered.Add(pair);
                }
            overlaps.Clear();
            overlaps.UnionWith(now);
            foreach (var pair in entered)
            {
                Send(pair.Item1, pair.Item2);
                Send(pair.Item2, pair.Item1);
            }
        }

        /// <summary>
        /// Only OnTriggerEnter2D is ever sent. Unlike Unity, this stub has no OnTriggerStay2D or
        /// OnTriggerExit2D.
        /// </summary>
        static void Send(Collider2D to, Collider2D other)
        {
            if (!to.live || !other.Alive) return;
            foreach (Component c in to.gameObject.components.ToArray())
                if (c is MonoBehaviour && c.live) Call(c, "OnTriggerEnter2D", other);
        }

        // ---- cloning ----

        internal static T Clone<T>(T original, Vector3? position, Quaternion? rotation) where T : Object
        {
            GameObject source = original as GameObject ?? (original as Component).gameObject;
            var map = new Dictionary<Object, Object>();
            suspended++;
            GameObject copy;
            try
            {
                copy = CloneTree(source, null, map);
                foreach (var pair in map.ToArray())
                    if (pair.Key is Component c && !(c is Transform)) CopyFields(c, (Component)pair.Value, map);
            }
            finally { suspended--; }
            foreach (GameObject go in map.Values.OfType<GameObject>()) { building.Remove(go); go.pending = false; }
            copy.name = source.name + "(Clone)";
            if (position.HasValue) copy.transform.position = position.Value;
            if (rotation.HasValue) copy.transform.rotation = rotation.Value;
            Sync(copy);
            return (T)map[original];
        }

        static GameObject CloneTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            var go = new GameObject(source.name) { tag = source.tag, layer = source.layer, selfActive = source.selfActive };
            if (source.transform is RectTransform sr) go.transform.ToRect().sizeDelta = sr.sizeDelta;
            Transform t = go.transform, st = source.transform;
            t.parentTransform = parent;
            if (parent != null) parent.children.Add(t);
            t.localPosition = st.localPosition;
            t.localRotation = st.localRotation;
            t.localScale = st.localScale;
            map[source] = go;
            map[st] = t;
            foreach (Component c in source.components)
            {
                if (c is Transform) continue;
                var copy = (Component)Activator.CreateInstance(c.GetType(), true);
                go.Attach(copy);
                map[c] = copy;
            }
            foreach (Transform child in st.children) CloneTree(child.gameObject, t, map);
            return go;
        }

        // Copies what the engine serializes: public and [SerializeField] fields, arrays and lists
        // element by element, [Serializable] classes of the game by value; references to parts of
        // the original point at the clone's own parts.
        static void CopyFields(object source, object target, Dictionary<Object, Object> map)
        {
            for (Type t = source.GetType(); t != null && t != typeof(Component) && t != typeof(Behaviour) && t != typeof(MonoBehaviour) && t != typeof(object); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsInitOnly || typeof(Delegate).IsAssignableFrom(f.FieldType)) continue;
                    if (!f.IsPublic && f.GetCustomAttribute<SerializeField>() == null) continue;
                    f.SetValue(target, Remap(f.GetValue(source), map));
                }
            if (source is Behaviour b) ((Behaviour)target).enabledState = b.enabledState;
            if (source is Animator a) ((Animator)target).CopyStates(a);
        }

        static object Remap(object value, Dictionary<Object, Object> map)
        {
            if (value is Object o) return map.TryGetValue(o, out Object mapped) ? mapped : o;
            if (value is Array array)
            {
                Array copy = Array.CreateInstance(array.GetType().GetElementType(), array.Length);
                for (int i = 0; i < array.Length; i++) copy.SetValue(Remap(array.GetValue(i), map), i);
                return copy;
            }
            if (value == null) return null;
            Type type = value.GetType();
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                var copy = (IList)Activator.CreateInstance(type);
                foreach (object item in (IList)value) copy.Add(Remap(item, map));
                return copy;
            }
            if (type.IsClass && type.Assembly == typeof(Engine).Assembly && type.IsDefined(typeof(SerializableAttribute), false))
            {
                object copy = Activator.CreateInstance(type, true);
                CopyFields(value, copy, map);
                return copy;
            }
            // Any other reference type, such as a public Dictionary, is copied by reference, so
            // the clone shares it with the original. Unity does not serialize such a field, and
            // its clone keeps its own initial value.
            return value;
        }
    }
}
