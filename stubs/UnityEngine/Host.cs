// Stand-in for Unity's engine API (not the engine): the host side that loads scenes built in code and runs the frame loop.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine.Events;

namespace UnityEngine
{
    /// <summary>Drives the stand-in: scenes, frames, game clock, input, clicks and settings.</summary>
    public static class Host
    {
        internal static readonly List<GameObject> roots = new List<GameObject>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        internal static float time, deltaTime, levelLoadTime;
        internal static int sceneIndex = -1;
        static readonly List<(string name, Action build)> scenes = new List<(string, Action)>();
        static readonly List<Coroutine> endOfFrame = new List<Coroutine>();
        static readonly List<Action> posted = new List<Action>();
        static readonly List<Object> toDestroy = new List<Object>();
        static readonly Dictionary<(Type, string, int), MethodInfo> messages = new Dictionary<(Type, string, int), MethodInfo>();
        static HashSet<KeyCode> keysPending = new HashSet<KeyCode>();
        static int frameCount, building, loading;
        static bool inFrame;
        static string pendingScene;
        static string dataPath, wwwMap, deviceId;

        /// <summary>Every Debug message, in order ("Warning: " and "Error: " prefixed).</summary>
        public static List<string> Log { get; } = new List<string>();
        /// <summary>Also write Debug messages to stderr (env CRICKET_VERBOSE=1).</summary>
        public static bool Verbose { get; set; } = Environment.GetEnvironmentVariable("CRICKET_VERBOSE") == "1";
        /// <summary>Application.persistentDataPath (env CRICKET_DATA_PATH; default a folder under the temp dir).</summary>
        public static string DataPath
        {
            get { return dataPath ?? (dataPath = Environment.GetEnvironmentVariable("CRICKET_DATA_PATH") ?? Path.Combine(Path.GetTempPath(), "cricket_data")); }
            set { dataPath = value; }
        }
        /// <summary>WWW map "prefix=target;..." (env CRICKET_WWW_MAP); a target is a local file or folder or an http://127.0.0.1 address.</summary>
        public static string WwwMap
        {
            get { return wwwMap ?? (wwwMap = Environment.GetEnvironmentVariable("CRICKET_WWW_MAP") ?? ""); }
            set { wwwMap = value; }
        }
        /// <summary>SystemInfo.deviceUniqueIdentifier (env CRICKET_DEVICE_ID).</summary>
        public static string DeviceId
        {
            get { return deviceId ?? (deviceId = Environment.GetEnvironmentVariable("CRICKET_DEVICE_ID") ?? "device-" + Environment.MachineName.ToLowerInvariant()); }
            set { deviceId = value; }
        }
        /// <summary>The current root objects.</summary>
        public static IReadOnlyList<GameObject> Roots { get { return roots.ToArray(); } }
        /// <summary>The current scene's name.</summary>
        public static string SceneName { get; private set; }

        /// <summary>Seeds UnityEngine.Random.</summary>
        public static void Seed(int seed) { Random.rng = new System.Random(seed); }

        /// <summary>Destroys everything (DontDestroyOnLoad too), drops the current scene, posted actions and keys, sets time to 0, clears the log and
        /// reloads PlayerPrefs. Registered scene builders stay (registering a name again replaces its builder).</summary>
        public static void Reset()
        {
            foreach (GameObject r in roots.ToArray()) DestroyNow(r);
            roots.Clear(); coroutines.Clear(); endOfFrame.Clear(); posted.Clear(); toDestroy.Clear();
            keysDown.Clear(); keysPending.Clear(); Log.Clear();
            SceneName = null; pendingScene = null; sceneIndex = -1; inFrame = false;
            time = deltaTime = levelLoadTime = 0; frameCount = 0;
            PlayerPrefs.Reload();
        }

        /// <summary>Registers a scene; its builder makes the scene's root objects. Awake/OnEnable of what it builds run when it returns.</summary>
        public static void RegisterScene(string name, Action build)
        {
            int i = scenes.FindIndex(s => s.name == name);
            if (i >= 0) scenes[i] = (name, build); else scenes.Add((name, build));
        }

        /// <summary>Loads a scene at the end of the current frame (the next one while a scene is being built), or at once outside a frame.</summary>
        public static void LoadScene(string name)
        {
            if (inFrame || loading > 0) pendingScene = name; else DoLoad(name);
        }

        internal static void LoadScene(int index) { LoadScene(index >= 0 && index < scenes.Count ? scenes[index].name : "#" + index); }

        static void LoadPending()
        {
            if (pendingScene != null) { string s = pendingScene; pendingScene = null; DoLoad(s); }
        }

        static void DoLoad(string name)
        {
            int index = scenes.FindIndex(s => s.name == name);
            if (index < 0) { Debug.LogError("Scene '" + name + "' couldn't be loaded because it has not been registered"); return; }
            foreach (GameObject r in roots.ToArray()) if (!r.keepOnLoad) DestroyNow(r);
            SceneName = name; sceneIndex = index; levelLoadTime = time;
            building++; loading++;
            try { scenes[index].build(); }
            finally { building--; }
            try { foreach (GameObject r in roots.ToArray()) Refresh(r); }
            finally { loading--; }
        }

        /// <summary>Runs one frame: posted actions, keys, Start, Update, coroutines, end-of-frame resumptions, destroys, a pending scene load.</summary>
        public static void Frame(float dt = 1f / 30)
        {
            inFrame = true; frameCount++; time += dt; deltaTime = dt;
            keysDown = keysPending; keysPending = new HashSet<KeyCode>();
            Action[] actions;
            lock (posted) { actions = posted.ToArray(); posted.Clear(); }
            foreach (Action a in actions) Run(a);
            var scripts = new List<MonoBehaviour>();
            foreach (GameObject r in roots.ToArray()) Collect(r, scripts);
            foreach (MonoBehaviour m in scripts)
                if (m.isOn && !m.destroyed && !m.started) { m.started = true; Call(m, "Start"); }
            foreach (MonoBehaviour m in scripts)
                if (m.isOn && !m.destroyed) Call(m, "Update");
            foreach (Coroutine c in coroutines.ToArray())
                if (!c.done && c.owner != null && Ready(c)) Step(c);
            Coroutine[] eof = endOfFrame.ToArray();
            endOfFrame.Clear();
            foreach (Coroutine c in eof) if (!c.done && c.owner != null) Step(c);
            coroutines.RemoveAll(c => c.done || c.owner == null);
            foreach (Object o in toDestroy.ToArray()) DestroyNow(o);
            toDestroy.Clear();
            inFrame = false;
            keysDown.Clear();
            LoadPending();
        }

        /// <summary>Runs frames until the game clock has advanced the given seconds.</summary>
        public static void Wait(float seconds, float dt = 1f / 30)
        {
            float end = time + seconds;
            while (time < end - 1e-4f) Frame(dt);
        }

        /// <summary>Runs the action at the start of the next frame (safe from any thread).</summary>
        public static void Post(Action a) { lock (posted) posted.Add(a); }

        /// <summary>Input.GetKeyDown(key) is true during the next frame.</summary>
        public static void PressKey(KeyCode key) { keysPending.Add(key); }

        /// <summary>Sends OnApplicationPause(paused) to every active script.</summary>
        public static void Pause(bool paused)
        {
            var scripts = new List<MonoBehaviour>();
            foreach (GameObject r in roots.ToArray()) Collect(r, scripts);
            foreach (MonoBehaviour m in scripts) if (m.isOn) Call(m, "OnApplicationPause", paused);
        }

        /// <summary>Invokes onClick of the Button on the active object at the slash path from a root; false when there is none or it is not interactable.
        /// A scene load asked for by a listener happens after all listeners ran, as at the end of a frame.</summary>
        public static bool Click(string path)
        {
            GameObject go = Find(roots, path.Split('/'), 0, true);
            var b = go?.GetComponent<UI.Button>();
            if (b == null || !b.enabled || !b.interactable) return false;
            bool was = inFrame;
            inFrame = true;
            b.onClick.Invoke();
            inFrame = was;
            if (!inFrame) LoadPending();
            return true;
        }

        /// <summary>The object at the slash path from a root ("Canvas/Menu_Home/ButtonPlay"), active or not.</summary>
        public static GameObject Find(string path) { return Find(roots, path.Split('/'), 0, false); }

        /// <summary>A part "name#n" is the n-th (from 0) of the objects of that name, as Instantiate names its clones alike.</summary>
        static GameObject Find(List<GameObject> level, string[] parts, int i, bool activeOnly)
        {
            string name = parts[i];
            int hash = name.LastIndexOf('#'), nth = -1;
            if (hash > 0 && int.TryParse(name.Substring(hash + 1), out nth)) name = name.Substring(0, hash);
            int skip = nth;
            foreach (GameObject g in level.ToArray())
            {
                if (g.name != name || g.destroyed || (activeOnly && !g.activeSelf)) continue;
                if (skip-- > 0) continue;
                GameObject hit = i == parts.Length - 1 ? g : Find(g.children, parts, i + 1, activeOnly);
                if (hit != null || nth >= 0) return hit;
            }
            return null;
        }

        /// <summary>Runs a script callback; an exception is logged with Debug.LogError.</summary>
        internal static void Run(Action a)
        {
            try { a(); }
            catch (Exception e) { Debug.LogError(e.GetBaseException()); }
        }

        internal static void Write(string line)
        {
            Log.Add(line);
            if (Verbose) Console.Error.WriteLine(line);
        }

        static void Collect(GameObject g, List<MonoBehaviour> list)
        {
            if (!g.activeSelf) return;
            list.AddRange(g.components.OfType<MonoBehaviour>());
            foreach (GameObject c in g.children.ToArray()) Collect(c, list);
        }

        /// <summary>Calls the most-derived method of that name (any access) declared below MonoBehaviour; an IEnumerator result starts a coroutine.</summary>
        static void Call(MonoBehaviour m, string message, params object[] args)
        {
            Type type = m.GetType();
            if (!messages.TryGetValue((type, message, args.Length), out MethodInfo method))
            {
                for (Type t = type; method == null && t != typeof(MonoBehaviour); t = t.BaseType)
                    method = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(x => x.Name == message && x.GetParameters().Length == args.Length);
                messages[(type, message, args.Length)] = method;
            }
            if (method == null) return;
            try
            {
                if (method.Invoke(m, args) is IEnumerator routine) m.StartCoroutine(routine);
            }
            catch (TargetInvocationException e) { Debug.LogError(e.InnerException.GetBaseException()); }
        }

        /// <summary>Brings Awake/OnEnable/OnDisable of the object's and its children's scripts in line with their active and enabled state.</summary>
        internal static void Refresh(GameObject g)
        {
            if (building > 0 || g.destroyed) return;
            foreach (MonoBehaviour m in g.components.OfType<MonoBehaviour>().ToArray())
            {
                if (m.destroyed) continue;
                if (g.activeInHierarchy && !m.awoken) { m.awoken = true; Call(m, "Awake"); }
                bool on = g.activeInHierarchy && m.enabled && !m.destroyed;
                if (on && !m.isOn) { m.isOn = true; Call(m, "OnEnable"); }
                else if (!on && m.isOn) { m.isOn = false; Call(m, "OnDisable"); }
                if (!g.activeInHierarchy) Stop(m);
            }
            foreach (GameObject c in g.children.ToArray()) Refresh(c);
        }

        static void Stop(MonoBehaviour m)
        {
            foreach (Coroutine c in coroutines) if (c.owner == m) c.owner = null;
        }

        /// <summary>Resumes a coroutine to its next yield and notes what it waits for.</summary>
        internal static void Step(Coroutine c)
        {
            bool more;
            try { more = c.routine.MoveNext(); }
            catch (Exception e) { Debug.LogError(e.GetBaseException()); more = false; }
            if (!more)
            {
                c.done = true;
                if (c.waiter != null && !c.waiter.done && c.waiter.owner != null) Step(c.waiter);
                return;
            }
            object y = c.routine.Current;
            c.frame = frameCount; c.wait = y;
            if (y is WaitForSeconds w) c.resumeAt = time + w.seconds;
            else if (y is WaitForEndOfFrame) endOfFrame.Add(c);
            else if (y is IEnumerator e) c.wait = y = c.owner.StartCoroutine(e);
            if (y is Coroutine child && !child.done) child.waiter = c;
        }

        static bool Ready(Coroutine c)
        {
            switch (c.wait)
            {
                case WaitForSeconds _: return time >= c.resumeAt - 1e-5f;
                case WaitForEndOfFrame _: return false;
                case Coroutine child: return child.done && c.frame < frameCount;
                default: return c.frame < frameCount;
            }
        }

        internal static void QueueDestroy(Object o)
        {
            if (!toDestroy.Contains(o)) toDestroy.Add(o);
        }

        /// <summary>Destroys now: OnDisable of enabled scripts, OnDestroy of awoken ones, coroutines stopped, the object detached and marked destroyed.</summary>
        static void DestroyNow(Object o)
        {
            if (o is null || o.destroyed) return;
            if (o is GameObject g)
            {
                foreach (GameObject c in g.children.ToArray()) DestroyNow(c);
                foreach (Component c in g.components.ToArray()) { Disable(c); c.destroyed = true; }
                if (g.parent != null) g.parent.children.Remove(g); else roots.Remove(g);
            }
            else if (o is Component c)
            {
                if (c is Transform) return;
                Disable(c);
                c.gameObject.components.Remove(c);
            }
            o.destroyed = true;
        }

        static void Disable(Component c)
        {
            if (!(c is MonoBehaviour m)) return;
            if (m.isOn) { m.isOn = false; Call(m, "OnDisable"); }
            if (m.awoken) Call(m, "OnDestroy");
            Stop(m);
        }

        /// <summary>Clones the GameObject hierarchy of a GameObject or component; returns the clone's counterpart of the original.</summary>
        internal static Object Clone(Object original)
        {
            GameObject src = original is Component oc ? oc.gameObject : (GameObject)original;
            var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            GameObject root = CloneTree(src, null, map);
            root.name = src.name + "(Clone)";
            foreach (var pair in map.ToArray())
                if (pair.Key is Component from)
                    for (Type t = from.GetType(); t != typeof(Component); t = t.BaseType)
                        foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                            if ((f.IsPublic || f.IsDefined(typeof(SerializeFieldAttribute))) && !f.IsInitOnly && !f.IsNotSerialized && !typeof(Delegate).IsAssignableFrom(f.FieldType))
                                f.SetValue(pair.Value, MapValue(f.GetValue(from), map));
            Refresh(root);
            return map[original];
        }

        static GameObject CloneTree(GameObject src, GameObject parent, Dictionary<Object, Object> map)
        {
            var g = new GameObject(src.name);
            if (parent != null) { roots.Remove(g); g.parent = parent; parent.children.Add(g); }
            if (!src.activeSelf) g.SetActive(false);
            map[src] = g;
            map[src.transform] = g.transform;
            foreach (Component c in src.components.Skip(1))
            {
                var copy = (Component)Activator.CreateInstance(c.GetType(), true);
                g.Attach(copy);
                map[c] = copy;
            }
            foreach (GameObject child in src.children) CloneTree(child, g, map);
            return g;
        }

        /// <summary>A field's value in the clone: objects of the copied hierarchy map to their copies, arrays and lists are copied (their items mapped),
        /// UnityEvents get their own listener list (listeners on copied objects retargeted); the rest is shared.</summary>
        static object MapValue(object v, Dictionary<Object, Object> map)
        {
            switch (v)
            {
                case Object o: return map.TryGetValue(o, out Object to) ? to : o;
                case UnityEvent e:
                    var copy = new UnityEvent();
                    foreach (UnityAction a in e.listeners)
                        copy.listeners.Add(a.Target is Object t && map.ContainsKey(t) ? (UnityAction)Delegate.CreateDelegate(typeof(UnityAction), map[t], a.Method) : a);
                    return copy;
                case Array arr:
                    var newArr = (Array)arr.Clone();
                    for (int i = 0; i < arr.Length; i++) newArr.SetValue(MapValue(arr.GetValue(i), map), i);
                    return newArr;
                case IList list when list.GetType().IsGenericType && list.GetType().GetGenericTypeDefinition() == typeof(List<>):
                    var newList = (IList)Activator.CreateInstance(list.GetType());
                    foreach (object x in list) newList.Add(MapValue(x, map));
                    return newList;
                default: return v;
            }
        }
    }
}
