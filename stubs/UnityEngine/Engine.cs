// Stand-in for the Unity engine (not Unity's code): the control surface the host and tests drive it with, and the frame loop.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public static readonly List<Exception> Exceptions = new List<Exception>();
        public static bool NetworkOn = true;

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static bool makingPrefab;
        static int deferDepth;
        static readonly List<(string name, Action build)> scenes = new List<(string, Action)>();
        static int pendingLoad = -1;
        static AsyncOperation loadOp;
        static readonly List<(Object obj, float at)> pendingDestroy = new List<(Object, float)>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<Invocation> invokes = new List<Invocation>();
        static readonly Dictionary<string, Object> resources = new Dictionary<string, Object>();
        static readonly HashSet<GameObject> visible = new HashSet<GameObject>();

        class Invocation { public MonoBehaviour owner; public string method; public float at, repeat; }

        public static string ActiveSceneName => ActiveSceneIndex >= 0 ? scenes[ActiveSceneIndex].name : "";
        public static int ActiveSceneIndex { get; private set; } = -1;
        public static IEnumerable<GameObject> SceneRoots => objects.Where(g => g.transform.parent == null).ToArray();

        public static void Reset()
        {
            foreach (GameObject g in objects.Where(g => g.transform.parent == null).ToArray()) DestroyNow(g);
            objects.Clear(); scenes.Clear(); resources.Clear(); pendingDestroy.Clear();
            coroutines.Clear(); invokes.Clear(); visible.Clear(); Physics2D.contacts.Clear();
            pendingLoad = -1; loadOp = null; ActiveSceneIndex = -1; deferDepth = 0; makingPrefab = false;
            Input.Reset();
            Time.Reset();
            Exceptions.Clear();
            NetworkOn = true;
            Application.ReadDataPath();
            PlayerPrefs.Load();
        }

        public static void RegisterScene(string name, Action build) => scenes.Add((name, build));
        /// <summary>
        /// A negative index is dropped silently here; Unity logs that the scene couldn't be loaded.
        /// </summary>
        public static void LoadScene(int index) => pendingLoad = index;
        internal static void LoadScene(string name)
        {
            int index = scenes.FindIndex(s => s.name == name);
            if (index < 0) Debug.LogError("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings");
            else pendingLoad = index;
        }
        internal static AsyncOperation LoadOperation() => loadOp ??= new AsyncOperation();

        public static void RegisterResource(string path, Object asset) => resources[path] = asset;
        internal static Object Resource(string path) => resources.TryGetValue(path, out Object o) ? o : null;
        internal static Object[] ResourcesIn(string folder) =>
            resources.Where(r => r.Key == folder || r.Key.StartsWith(folder.TrimEnd('/') + "/")).Select(r => r.Value).ToArray();

        public static GameObject CreatePrefab(string name)
        {
            makingPrefab = true;
            try { return new GameObject(name); }
            finally { makingPrefab = false; }
        }

        public static void Touch(TouchPhase phase, Vector2 position) => Input.next.touches.Add(new Touch { phase = phase, position = position });
        public static void Key(KeyCode key) => Input.next.keys.Add(key);
        public static void Mouse(Vector3 position, bool click)
        {
            Input.next.mouse = position;
            Input.next.click |= click;
        }

        public static void ApplicationPause(bool paused)
        {
            foreach (MonoBehaviour mb in Scripts(true)) Call(mb, "OnApplicationPause", paused);
        }
        public static void ApplicationQuit()
        {
            foreach (MonoBehaviour mb in Scripts(true)) Call(mb, "OnApplicationQuit");
            PlayerPrefs.Save();
        }

        public static void Frames(int n)
        {
            for (int i = 0; i < n; i++) Frame();
        }

        public static void Frame()
        {
            Input.Next();
            Time.Advance();
            RunStarts();
            while (Time.FixedStep())
            {
                Time.inFixedStep = true;
                Each("FixedUpdate");
                Physics2D.Step();
                Time.inFixedStep = false;
            }
            RunStarts();
            Each("Update");
            ResumeCoroutines(false);
            RunInvokes();
            Each("LateUpdate");
            CheckVisibility();
            // Once per frame here; Unity calls OnGUI several times a frame, once per GUI event
            // such as layout and repaint.
            Each("OnGUI");
            ResumeCoroutines(true);
            Input.Clear();
            if (pendingLoad >= 0) DoLoad();
            foreach (var d in pendingDestroy.ToArray())
                if (d.at <= Time.time)
                {
                    pendingDestroy.Remove(d);
                    DestroyNow(d.obj);
                }
        }

        static void DoLoad()
        {
            int index = pendingLoad;
            pendingLoad = -1;
            if (loadOp != null) loadOp.isDone = true;
            loadOp = null;
            if (index >= scenes.Count) { Debug.LogError("Scene with build index " + index + " couldn't be loaded"); return; }
            foreach (GameObject g in objects.Where(g => g.transform.parent == null && !g.keepOnLoad).ToArray()) DestroyNow(g);
            var survivors = objects.ToArray();
            ActiveSceneIndex = index;
            deferDepth++;
            try { scenes[index].build(); }
            catch (Exception e) { Report(e); }
            finally { deferDepth--; }
            Sync(Scripts(false));
            foreach (GameObject g in survivors)
                foreach (MonoBehaviour mb in g.GetComponents<MonoBehaviour>())
                    if (mb.onEnabled) Call(mb, "OnLevelWasLoaded", index);
        }

        // Every script on scene objects; with activeOnly, those whose OnEnable has run.
        static List<MonoBehaviour> Scripts(bool activeOnly)
        {
            var list = new List<MonoBehaviour>();
            foreach (GameObject g in objects.ToArray())
                foreach (Component c in g.components)
                    if (c is MonoBehaviour mb && (!activeOnly || mb.onEnabled)) list.Add(mb);
            return list;
        }

        static List<MonoBehaviour> ScriptsUnder(GameObject root)
        {
            var list = new List<MonoBehaviour>();
            void Walk(GameObject g)
            {
                list.AddRange(g.components.OfType<MonoBehaviour>());
                foreach (Transform t in g.transform.children) Walk(t.owner);
            }
            Walk(root);
            return list;
        }

        // Brings each script's Awake/OnEnable/OnDisable state in line with its object's activity.
        static void Sync(List<MonoBehaviour> scripts)
        {
            if (deferDepth == 0)
                foreach (MonoBehaviour mb in scripts)
                    if (!mb.awoken && !mb.IsDead && mb.owner.InScene && mb.owner.activeInHierarchy)
                    {
                        mb.awoken = true;
                        Call(mb, "Awake");
                    }
            foreach (MonoBehaviour mb in scripts) Refresh(mb);
        }

        internal static void Refresh(MonoBehaviour mb)
        {
            if (mb.IsDead || !mb.owner.InScene) return;
            bool active = mb.owner.activeInHierarchy;
            if (mb.onEnabled && !(active && mb.enabled))
            {
                mb.onEnabled = false;
                Call(mb, "OnDisable");
            }
            if (!active) StopCoroutines(mb, null);
            if (deferDepth > 0 || !active || mb.IsDead) return;
            if (!mb.awoken)
            {
                mb.awoken = true;
                Call(mb, "Awake");
            }
            if (!mb.onEnabled && mb.enabled && !mb.IsDead && mb.owner.activeInHierarchy)
            {
                mb.onEnabled = true;
                Call(mb, "OnEnable");
            }
        }

        internal static void ActivityChanged(GameObject g, bool before)
        {
            if (g.InScene && before != g.activeInHierarchy) Sync(ScriptsUnder(g));
        }

        internal static void Reparented(GameObject g, bool before)
        {
            bool wasPrefab = g.prefab, prefab = g.transform.parent != null && g.transform.parent.owner.prefab;
            if (prefab != wasPrefab)
                foreach (GameObject o in Descendants(g).ToArray())
                {
                    o.prefab = prefab;
                    if (prefab) objects.Remove(o); else objects.Add(o);
                }
            if (g.InScene && (wasPrefab || before != g.activeInHierarchy)) Sync(ScriptsUnder(g));
        }

        static void RunStarts()
        {
            foreach (MonoBehaviour mb in Scripts(true))
                if (!mb.started && mb.onEnabled && !mb.IsDead)
                {
                    mb.started = true;
                    if (Call(mb, "Start") is IEnumerator routine) StartCoroutine(mb, routine);
                }
        }

        static void Each(string method)
        {
            foreach (MonoBehaviour mb in Scripts(true))
                if (mb.started && mb.onEnabled && !mb.IsDead && Find(mb.GetType(), method) != null) Call(mb, method);
        }

        // Lifecycle and message methods, looked up by name on the script's own classes.
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        static MethodInfo Find(Type type, string name)
        {
            if (methods.TryGetValue((type, name), out MethodInfo m)) return m;
            for (Type t = type; m == null && t != null && t.Assembly != typeof(Engine).Assembly; t = t.BaseType)
                m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(x => x.Name == name && x.GetParameters().Length <= 1);
            return methods[(type, name)] = m;
        }

        internal static object Call(object target, string name, object arg = null)
        {
            MethodInfo m = Find(target.GetType(), name);
            if (m == null) return null;
            try { return m.Invoke(target, m.GetParameters().Length == 1 ? new[] { arg } : null); }
            catch (TargetInvocationException e) { Report(e.InnerException); }
            catch (ArgumentException e) { Report(e); }
            return null;
        }

        internal static void Report(Exception e)
        {
            Exceptions.Add(e);
            Debug.LogException(e);
        }

        internal static void SendPhysics(GameObject g, string name, object arg)
        {
            foreach (MonoBehaviour mb in g.GetComponents<MonoBehaviour>())
                if (mb.awoken && !mb.IsDead && g.activeInHierarchy) Call(mb, name, arg);
        }

        // Coroutines: run to the first yield at once, then resumed each frame by what they wait for.
        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine == null) return null;
            if (!owner.owner.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
                return null;
            }
            var co = new Coroutine { owner = owner };
            co.stack.Push(routine);
            coroutines.Add(co);
            Step(co);
            return co;
        }

        static void Step(Coroutine co)
        {
            co.steppedFrame = Time.frameCount;
            while (co.stack.Count > 0 && !co.done)
            {
                IEnumerator e = co.stack.Peek();
                bool more;
                try { more = e.MoveNext(); }
                catch (Exception ex) { Report(ex); more = false; co.stack.Clear(); }
                if (!more) { if (co.stack.Count > 0) co.stack.Pop(); continue; }
                object y = e.Current;
                if (y is IEnumerator nested) { co.stack.Push(nested); continue; }
                co.wait = y;
                if (y is WaitForSeconds w) co.resumeAt = Time.time + w.seconds;
                return;
            }
            co.done = true;
            coroutines.Remove(co);
        }

        static void ResumeCoroutines(bool endOfFrame)
        {
            foreach (Coroutine co in coroutines.ToArray())
            {
                if (co.done || co.owner.IsDead) { co.done = true; coroutines.Remove(co); continue; }
                if (endOfFrame != (co.wait is WaitForEndOfFrame)) continue;
                // Any other yielded value, WaitForFixedUpdate included, waits one frame here;
                // Unity resumes after WaitForFixedUpdate once the physics step has run.
                bool ready = co.wait switch
                {
                    WaitForSeconds _ => Time.time >= co.resumeAt,
                    Coroutine other => other.done,
                    AsyncOperation op => op.isDone,
                    _ => endOfFrame || co.steppedFrame != Time.frameCount,
                };
                if (ready) Step(co);
            }
        }

        internal static void StopCoroutines(MonoBehaviour owner, object which)
        {
            foreach (Coroutine co in coroutines.ToArray())
                if (co.owner == (object)owner && (which == null || which == co || co.stack.Contains(which)))
                {
                    co.done = true;
                    coroutines.Remove(co);
                }
        }

        internal static void AddInvoke(MonoBehaviour owner, string method, float time, float repeat) =>
            invokes.Add(new Invocation { owner = owner, method = method, at = Time.time + time, repeat = repeat });
        internal static void CancelInvoke(MonoBehaviour owner, string method) =>
            invokes.RemoveAll(i => i.owner == (object)owner && (method == null || i.method == method));
        internal static bool IsInvoking(MonoBehaviour owner, string method) =>
            invokes.Any(i => i.owner == (object)owner && i.method == method);

        static void RunInvokes()
        {
            foreach (Invocation i in invokes.OrderBy(i => i.at).ToArray())
            {
                if (!invokes.Contains(i) || i.at > Time.time) continue;
                if (i.owner.IsDead) { invokes.Remove(i); continue; }
                if (i.repeat > 0) i.at += i.repeat; else invokes.Remove(i);
                if (Find(i.owner.GetType(), i.method) == null) Debug.LogError("Trying to Invoke method: " + i.owner.GetType().Name + "." + i.method + " couldn't be called.");
                else Call(i.owner, i.method);
            }
        }

        // OnBecameInvisible: an object with a renderer whose position was inside the main camera's view leaves it.
        static void CheckVisibility()
        {
            Camera cam = Camera.main;
            if (cam == null) return;
            foreach (GameObject g in objects.ToArray())
            {
                if (!g.activeInHierarchy || !(g.GetComponent<Renderer>() is Renderer r) || !r.enabled) { visible.Remove(g); continue; }
                Vector3 v = cam.WorldToViewportPoint(g.transform.position);
                Vector3 half = g.transform.lossyScale / 2;
                float w = 2 * cam.orthographicSize * cam.aspect, h = 2 * cam.orthographicSize;
                // Judged from position and lossy scale against Camera.main only, and only
                // OnBecameInvisible is sent; Unity tests renderer bounds against every rendering
                // camera and also sends OnBecameVisible.
                bool seen = v.x + half.x / w >= 0 && v.x - half.x / w <= 1 && v.y + half.y / h >= 0 && v.y - half.y / h <= 1;
                if (seen) visible.Add(g);
                else if (visible.Remove(g)) SendPhysics(g, "OnBecameInvisible", null);
            }
        }

        // Destroying: OnDisable, then OnDestroy, for the whole hierarchy.
        internal static void ScheduleDestroy(Object obj, float t) => pendingDestroy.Add((obj, Time.time + t));

        internal static void DestroyNow(Object obj)
        {
            if (obj.destroyed) return;
            if (obj is GameObject g)
            {
                var scripts = ScriptsUnder(g);
                foreach (MonoBehaviour mb in scripts)
                    if (mb.onEnabled) { mb.onEnabled = false; Call(mb, "OnDisable"); }
                foreach (MonoBehaviour mb in scripts)
                    if (mb.awoken) Call(mb, "OnDestroy");
                foreach (GameObject o in Descendants(g).ToArray())
                {
                    o.destroyed = true;
                    objects.Remove(o);
                    visible.Remove(o);
                    foreach (Component c in o.components) Forget(c);
                }
                g.transform.parentT?.children.Remove(g.transform);
            }
            else if (obj is Transform) Debug.LogError("Destroying the transform component is not allowed.");
            else if (obj is Component c)
            {
                if (c is MonoBehaviour mb)
                {
                    if (mb.onEnabled) { mb.onEnabled = false; Call(mb, "OnDisable"); }
                    if (mb.awoken) Call(mb, "OnDestroy");
                }
                c.owner.components.Remove(c);
                Forget(c);
            }
            else obj.destroyed = true;
        }

        static IEnumerable<GameObject> Descendants(GameObject g) =>
            g.transform.children.SelectMany(t => Descendants(t.owner)).Prepend(g);

        static void Forget(Component c)
        {
            c.destroyed = true;
            if (c is MonoBehaviour mb)
            {
                StopCoroutines(mb, null);
                CancelInvoke(mb, null);
            }
        }

        // Instantiate: clone the hierarchy, then copy serialized fields, pointing references inside it at the copies.
        internal static Object Clone(Object original, Transform parent, Vector3? position, Quaternion? rotation)
        {
            if (!original) throw new ArgumentException("The Object you want to instantiate is null.");
            var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            GameObject source = original as GameObject ?? (original as Component)?.gameObject;
            if (source == null)
            {
                Object copy = (Object)Activator.CreateInstance(original.GetType(), true);
                map[original] = copy;
                CopyFields(original, copy, map);
                copy.name = original.name + "(Clone)";
                return copy;
            }
            bool prefab = parent != null && parent.owner.prefab;
            deferDepth++;
            makingPrefab = prefab;
            GameObject root;
            try { root = CloneTree(source, map); }
            finally { makingPrefab = false; deferDepth--; }
            foreach (var pair in map.ToArray())
                if (pair.Key is Component c && !(c is Transform)) CopyFields(c, pair.Value, map);
            root.name = source.name + "(Clone)";
            if (parent != null)
            {
                root.transform.parentT = parent;
                parent.children.Add(root.transform);
            }
            if (position.HasValue) root.transform.position = position.Value;
            if (rotation.HasValue) root.transform.rotation = rotation.Value;
            if (!prefab) Sync(ScriptsUnder(root));
            return (Object)map[original];
        }

        static GameObject CloneTree(GameObject s, Dictionary<object, object> map)
        {
            var g = new GameObject(s.name) { tag = s.tag, layer = s.layer, activeFlag = s.activeFlag };
            map[s] = g;
            if (s.transform is RectTransform srt)
            {
                var rt = g.AddComponent<RectTransform>();
                rt.sizeDelta = srt.sizeDelta;
                rt.pivot = srt.pivot;
            }
            g.transform.localPos = s.transform.localPos;
            g.transform.localEuler = s.transform.localEuler;
            g.transform.scale = s.transform.scale;
            map[s.transform] = g.transform;
            foreach (Component c in s.components)
            {
                if (c is Transform || c.destroyed) continue;
                var copy = (Component)Activator.CreateInstance(c.GetType(), true);
                copy.owner = g;
                g.components.Add(copy);
                map[c] = copy;
            }
            foreach (Transform child in s.transform.children)
            {
                Transform t = CloneTree(child.owner, map).transform;
                t.parentT = g.transform;
                g.transform.children.Add(t);
            }
            return g;
        }

        static readonly Assembly engineAssembly = typeof(Engine).Assembly;

        // Fields as Unity serializes them: public or [SerializeField], not [NonSerialized], of a serializable type.
        // Engine-side classes (from this assembly) keep their whole state, except the lifecycle bookkeeping and [NonSerialized].
        static IEnumerable<FieldInfo> Fields(Type type)
        {
            for (Type t = type; t != null && t != typeof(object); t = t.BaseType)
            {
                if (t == typeof(Object) || t == typeof(Component) || t == typeof(MonoBehaviour) || t == typeof(GameObject)) continue;
                bool engine = t.Assembly == engineAssembly;
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (!f.IsDefined(typeof(NonSerializedAttribute)) && (engine || (!f.IsInitOnly && (f.IsPublic || f.IsDefined(typeof(SerializeField))) && Serializable(f.FieldType))))
                        yield return f;
            }
        }

        static bool Serializable(Type t)
        {
            if (t.IsArray) return t.GetArrayRank() == 1 && !t.GetElementType().IsArray && Serializable(t.GetElementType());
            // A list of lists counts as serializable here, unlike Unity, which doesn't serialize
            // nested collections.
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return Serializable(t.GetGenericArguments()[0]);
            return t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t) || Plain(t);
        }

        // A [Serializable] class or struct of the scripts, or an engine value class (vectors, events).
        static bool Plain(Type t)
        {
            string asm = t.Assembly.GetName().Name;
            if (t.IsInterface || typeof(Delegate).IsAssignableFrom(t) || typeof(Object).IsAssignableFrom(t)) return false;
            if (t.Assembly == engineAssembly) return true;
            return t.IsDefined(typeof(SerializableAttribute), false) && !asm.StartsWith("System") && asm != "mscorlib" && !asm.StartsWith("Newtonsoft");
        }

        static void CopyFields(object from, object to, Dictionary<object, object> map)
        {
            foreach (FieldInfo f in Fields(from.GetType())) f.SetValue(to, CopyValue(f.GetValue(from), map, 0));
        }

        static object CopyValue(object v, Dictionary<object, object> map, int depth)
        {
            if (v == null || v is string || v.GetType().IsValueType && v.GetType().IsPrimitive) return v;
            if (v is Object) return map.TryGetValue(v, out object c) ? c : v;
            Type t = v.GetType();
            if (depth > 10 || v is Delegate) return v;
            if (v is Array a)
            {
                Array copy = Array.CreateInstance(t.GetElementType(), a.Length);
                for (int i = 0; i < a.Length; i++) copy.SetValue(CopyValue(a.GetValue(i), map, depth + 1), i);
                return copy;
            }
            if (v is IList list && t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
            {
                var copy = (IList)Activator.CreateInstance(t);
                foreach (object o in list) copy.Add(CopyValue(o, map, depth + 1));
                return copy;
            }
            if (t.IsGenericType && (t.GetGenericTypeDefinition() == typeof(Dictionary<,>) || t.GetGenericTypeDefinition() == typeof(HashSet<>)))
                return Activator.CreateInstance(t, v);
            if (Plain(t) && !t.IsValueType)
            {
                object copy = System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(t);
                ConstructorInfo ctor = t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
                ctor?.Invoke(copy, null);
                foreach (FieldInfo f in Fields(t)) f.SetValue(copy, CopyValue(f.GetValue(v), map, depth + 1));
                return copy;
            }
            return v;
        }

        // Null serialized lists, arrays, strings and [Serializable] class values get empty ones, as the inspector makes them.
        internal static void FillSerialized(object target, int depth = 0)
        {
            if (depth > 7) return;
            foreach (FieldInfo f in Fields(target.GetType()))
            {
                Type t = f.FieldType;
                if (f.DeclaringType.Assembly == engineAssembly || f.GetValue(target) != null) continue;
                object value = null;
                if (t == typeof(string)) value = "";
                else if (t.IsArray) value = Array.CreateInstance(t.GetElementType(), 0);
                else if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) value = Activator.CreateInstance(t);
                else if (t.IsClass && Plain(t) && t.GetConstructor(Type.EmptyTypes) != null)
                {
                    value = Activator.CreateInstance(t);
                    FillSerialized(value, depth + 1);
                }
                if (value != null) f.SetValue(target, value);
            }
        }
    }
}
