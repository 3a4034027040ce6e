// Stand-in for the Unity player loop (not a Unity type): scenes registered by the host, the frame step,
// message calls by name, Invoke, coroutines, Destroy and Instantiate. Not the Unity engine.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        class Invocation { public MonoBehaviour Owner; public string Method; public float At; }

        static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        static readonly List<MonoBehaviour> pendingAwake = new List<MonoBehaviour>();
        static readonly List<Invocation> invokes = new List<Invocation>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<KeyValuePair<Object, float>> destroyQueue = new List<KeyValuePair<Object, float>>();
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static readonly Dictionary<string, MethodInfo[]> methodCache = new Dictionary<string, MethodInfo[]>();
        static int building;
        static string pendingScene;
        static AsyncOperation pendingOp;

        public static string ActiveScene { get; private set; } = "";
        public static bool QuitRequested { get; internal set; }
        /// <summary>Every error logged (Debug.LogError or an exception in a script), oldest first.</summary>
        public static readonly List<string> Errors = new List<string>();
        /// <summary>Where Debug.Log lines go.</summary>
        public static Action<string> Log = Console.WriteLine;

        public static void RegisterScene(string name, Action build) { scenes[name] = build; }

        /// <summary>Marks a hierarchy as an asset: it gets no messages and is only used through Instantiate.</summary>
        public static GameObject Prefab(GameObject root)
        {
            root.isAsset = true;
            foreach (Transform t in root.transform.children) Prefab(t.gameObject);
            return root;
        }

        /// <summary>Runs a builder with Awake/OnEnable held back until it ends, as when Unity loads objects.</summary>
        public static void Build(Action build)
        {
            building++;
            try { build(); }
            finally { EndBuild(); }
        }

        static void EndBuild()
        {
            if (--building > 0) return;
            MonoBehaviour[] pending = pendingAwake.ToArray();
            pendingAwake.Clear();
            foreach (MonoBehaviour mb in pending)
                if (!mb.destroyed && !mb.awoken && mb.go.activeInHierarchy) Awake(mb);
        }

        public static bool LoadScene(string name)
        {
            if (name == null || !scenes.ContainsKey(name))
            {
                Debug.LogError("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings");
                return false;
            }
            pendingScene = null;
            foreach (GameObject g in objects.ToArray())
                if (!g.destroyed && !g.keepOnLoad && g.transform.parent == null) DestroyNow(g);
            Purge();
            ActiveScene = name;
            Build(scenes[name]);
            return true;
        }

        internal static void RequestLoad(string name) { pendingScene = name; }
        internal static AsyncOperation RequestLoadAsync(string name)
        {
            pendingScene = name;
            pendingOp = new AsyncOperation();
            return pendingOp;
        }

        /// <summary>Destroys every object and pending call, for a fresh start (tests).</summary>
        public static void Reset()
        {
            foreach (GameObject g in objects.ToArray()) if (!g.destroyed && g.transform.parent == null) DestroyNow(g);
            objects.Clear(); behaviours.Clear(); pendingAwake.Clear(); invokes.Clear(); coroutines.Clear(); destroyQueue.Clear();
            pendingScene = null; pendingOp = null; ActiveScene = ""; QuitRequested = false; building = 0;
            Errors.Clear();
            Time.Reset();
            Input.Reset();
        }

        public static void Step(float dt)
        {
            Time.Advance(dt);
            foreach (MonoBehaviour mb in behaviours.ToArray())
                if (!mb.started && mb.awoken && Runs(mb)) { mb.started = true; Call(mb, "Start", null, false); }
            // FixedUpdate runs exactly once per step whenever scaled time advances, and physics
            // advances by the whole Time.deltaTime. Unity instead runs FixedUpdate zero or more
            // times per frame in Time.fixedDeltaTime steps, a value this stub never reads.
            if (Time.deltaTime > 0f)
            {
                Pass("FixedUpdate");
                Physics.Simulate(Time.deltaTime);
            }
            Pass("Update");
            RunInvokes();
            RunCoroutines(false);
            Pass("LateUpdate");
            RunCoroutines(true);
            foreach (KeyValuePair<Object, float> d in destroyQueue.ToArray())
                if (d.Value <= Time.time) { destroyQueue.Remove(d); DestroyNow(d.Key); }
            Input.EndFrame();
            Purge();
            PlayerPrefs.Flush();
            // A requested load happens at the end of the step. An async load's operation is marked
            // done as soon as that load has run, all within one step, while Unity's async loads
            // can take several frames.
            if (pendingScene != null)
            {
                AsyncOperation op = pendingOp;
                pendingOp = null;
                LoadScene(pendingScene);
                if (op != null) op.done = true;
            }
        }

        static bool Runs(MonoBehaviour mb) { return !mb.destroyed && mb._enabled && mb.go.activeInHierarchy; }

        static void Pass(string message)
        {
            foreach (MonoBehaviour mb in behaviours.ToArray())
                if (mb.started && Runs(mb) && Find(mb.GetType(), message).Length > 0) Call(mb, message, null, false);
        }

        static void Purge()
        {
            behaviours.RemoveAll(b => b.destroyed);
            objects.RemoveAll(g => g.destroyed);
        }

        internal static IEnumerable<GameObject> Live() { return objects.Where(g => !g.destroyed && !g.isAsset).ToArray(); }
        /// <summary>The live scene objects, in creation order.</summary>
        public static IEnumerable<GameObject> Objects { get { return Live(); } }

        internal static IEnumerable<Object> SceneComponents(Type type)
        {
            if (typeof(GameObject).IsAssignableFrom(type)) return Live().Where(g => g.activeInHierarchy).Cast<Object>();
            return Live().Where(g => g.activeInHierarchy).SelectMany(g => g.components).Where(c => type.IsInstanceOfType(c) && !c.destroyed).Cast<Object>();
        }

        internal static void Register(GameObject g) { objects.Add(g); }

        internal static void Added(Component c)
        {
            MonoBehaviour mb = c as MonoBehaviour;
            if (mb == null) return;
            behaviours.Add(mb);
            if (building > 0) pendingAwake.Add(mb);
            else if (mb.go.activeInHierarchy) Awake(mb);
        }

        static void Awake(MonoBehaviour mb)
        {
            mb.awoken = true;
            Call(mb, "Awake", null, false);
            if (Runs(mb)) Call(mb, "OnEnable", null, false);
        }

        internal static void ActiveChanged(GameObject g, bool nowActive)
        {
            List<MonoBehaviour> list = new List<MonoBehaviour>();
            Collect(g, list);
            foreach (MonoBehaviour mb in list)
            {
                if (mb.destroyed || mb.go.activeInHierarchy != nowActive) continue;
                if (nowActive)
                {
                    if (!mb.awoken) { if (building == 0) Awake(mb); }
                    else if (mb._enabled) Call(mb, "OnEnable", null, false);
                }
                else if (mb.awoken)
                {
                    if (mb._enabled) Call(mb, "OnDisable", null, false);
                    StopCoroutines(mb, c => true);
                }
            }
        }

        static void Collect(GameObject g, List<MonoBehaviour> list)
        {
            list.AddRange(g.components.OfType<MonoBehaviour>());
            foreach (Transform t in g.transform.children.ToArray()) Collect(t.gameObject, list);
        }

        // ---- messages by name ----

        static MethodInfo[] Find(Type type, string name)
        {
            string key = type.FullName + "::" + name;
            if (methodCache.TryGetValue(key, out MethodInfo[] found)) return found;
            List<MethodInfo> list = new List<MethodInfo>();
            for (Type t = type; t != null && t != typeof(object); t = t.BaseType)
                list.AddRange(t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .Where(m => m.Name == name && m.GetParameters().Length <= 1 && !m.IsGenericMethod));
            return methodCache[key] = list.ToArray();
        }

        /// <summary>Calls the named method as Unity's messages do; returns whether the object has it.</summary>
        internal static bool Call(MonoBehaviour mb, string name, object arg, bool withArg)
        {
            MethodInfo[] methods = Find(mb.GetType(), name);
            if (methods.Length == 0) return false;
            MethodInfo m = null;
            object[] args = null;
            if (withArg && arg != null)
            {
                foreach (MethodInfo c in methods)
                {
                    ParameterInfo[] ps = c.GetParameters();
                    if (ps.Length != 1) continue;
                    object conv = Convert(arg, ps[0].ParameterType);
                    if (conv != null) { m = c; args = new[] { conv }; break; }
                }
            }
            if (m == null) m = methods.FirstOrDefault(c => c.GetParameters().Length == 0);
            if (m == null)
            {
                m = methods[0];
                Type pt = m.GetParameters()[0].ParameterType;
                args = new[] { arg != null ? Convert(arg, pt) : (pt.IsValueType ? Activator.CreateInstance(pt) : null) };
            }
            try
            {
                object result = m.Invoke(mb, args);
                // Any message method returning an IEnumerator is run as a coroutine, Awake and
                // Update included. Unity allows this only for some messages such as Start and
                // reports an error for the others.
                if (result is IEnumerator e && !mb.destroyed && mb.go.activeInHierarchy) StartCoroutine(mb, e);
            }
            catch (TargetInvocationException ex)
            {
                Debug.LogError("Exception in " + mb.GetType().Name + "." + name + ": " + ex.InnerException);
            }
            return true;
        }

        static object Convert(object arg, Type to)
        {
            if (to.IsInstanceOfType(arg)) return arg;
            // Besides exact type matches, numbers, strings and bools are converted into each other
            // and enum names are parsed. This lets SendMessage here reach methods whose parameter
            // type differs from the value, which Unity's SendMessage does not do.
            if (arg is IConvertible && (to == typeof(int) || to == typeof(float) || to == typeof(double) || to == typeof(string) || to == typeof(bool)))
            {
                try { return System.Convert.ChangeType(arg, to, System.Globalization.CultureInfo.InvariantCulture); } catch { }
            }
            if (to.IsEnum && arg is string s && Enum.IsDefined(to, s)) return Enum.Parse(to, s);
            return null;
        }

        // ---- Invoke ----

        internal static void AddInvoke(MonoBehaviour mb, string method, float time)
        {
            invokes.Add(new Invocation { Owner = mb, Method = method, At = Time.time + time });
        }
        internal static void CancelInvoke(MonoBehaviour mb, string method) { invokes.RemoveAll(i => i.Owner == (object)mb && (method == null || i.Method == method)); }

        static void RunInvokes()
        {
            foreach (Invocation i in invokes.OrderBy(i => i.At).ToArray())
            {
                if (!invokes.Contains(i) || i.At > Time.time) continue;
                if (i.Owner.destroyed) { invokes.Remove(i); continue; }
                invokes.Remove(i);
                MethodInfo[] ms = Find(i.Owner.GetType(), i.Method);
                if (!ms.Any(m => m.GetParameters().Length == 0))
                    Debug.LogWarning("Trying to Invoke method: " + i.Owner.GetType().Name + "." + i.Method + " couldn't be called.");
                else Call(i.Owner, i.Method, null, false);
            }
        }

        // ---- coroutines ----

        internal static Coroutine StartCoroutine(MonoBehaviour mb, IEnumerator routine)
        {
            if (routine == null) return null;
            if (!mb.go.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + mb.name + "' is inactive!");
                return null;
            }
            Coroutine c = new Coroutine { Owner = mb, Root = routine };
            c.Stack.Push(routine);
            coroutines.Add(c);
            Advance(c);
            return c;
        }

        internal static void StopCoroutines(MonoBehaviour mb, Func<Coroutine, bool> which)
        {
            foreach (Coroutine c in coroutines.Where(c => c.Owner == (object)mb && which(c)).ToArray()) { c.Done = true; coroutines.Remove(c); }
        }


        static void Advance(Coroutine c)
        {
            c.ResumeFrame = Time.frameCount;
            while (!c.Done)
            {
                IEnumerator top = c.Stack.Peek();
                bool moved;
                try { moved = top.MoveNext(); }
                catch (Exception ex)
                {
                    Debug.LogError("Exception in coroutine of " + c.Owner.GetType().Name + ": " + ex);
                    moved = false;
                    c.Stack.Clear();
                }
                if (!moved)
                {
                    if (c.Stack.Count > 0) c.Stack.Pop();
                    if (c.Stack.Count == 0) { c.Done = true; coroutines.Remove(c); }
                    continue;
                }
                object cur = top.Current;
                if (cur is IEnumerator nested) { c.Stack.Push(nested); continue; }
                c.Waiting = cur;
                if (cur is WaitForSeconds w) c.ResumeAt = Time.time + w.seconds;
                return;
            }
        }

        static void RunCoroutines(bool endOfFrame)
        {
            foreach (Coroutine c in coroutines.ToArray())
            {
                if (c.Done) continue;
                if (c.Owner.destroyed) { c.Done = true; coroutines.Remove(c); continue; }
                if (c.ResumeFrame == Time.frameCount && !endOfFrame) continue;
                object w = c.Waiting;
                bool ready;
                if (w is WaitForEndOfFrame) ready = endOfFrame;
                else if (endOfFrame) ready = false;
                else if (w is WaitForSeconds) ready = Time.time >= c.ResumeAt;
                else if (w is Coroutine other) ready = other.Done;
                else if (w is AsyncOperation op) ready = op.isDone;
                else ready = true;
                if (ready) Advance(c);
            }
        }

        // ---- Destroy ----

        internal static void ScheduleDestroy(Object obj, float t) { destroyQueue.Add(new KeyValuePair<Object, float>(obj, Time.time + t)); }

        internal static void DestroyNow(Object obj)
        {
            if (obj.destroyed) return;
            if (obj is GameObject g) { DestroyTree(g, g.activeInHierarchy); g.transform.parent?.children.Remove(g.transform); return; }
            Component c = (Component)obj;
            // Destroying a Transform is silently ignored here; Unity refuses it with an error.
            if (c is Transform) return;
            EndComponent(c, c.go.activeInHierarchy);
            c.go.components.Remove(c);
        }

        static void DestroyTree(GameObject g, bool wasActive)
        {
            foreach (Component c in g.components.ToArray()) if (c is MonoBehaviour) EndComponent(c, wasActive);
            foreach (Transform t in g.transform.children.ToArray()) DestroyTree(t.gameObject, wasActive && t.gameObject.active);
            foreach (Component c in g.components) c.destroyed = true;
            g.destroyed = true;
        }

        static void EndComponent(Component c, bool active)
        {
            if (c is MonoBehaviour mb && mb.awoken)
            {
                if (active && mb._enabled) Call(mb, "OnDisable", null, false);
                Call(mb, "OnDestroy", null, false);
                StopCoroutines(mb, x => true);
                CancelInvoke(mb, null);
            }
            c.destroyed = true;
        }

        // ---- Instantiate ----

        internal static Object Clone(Object original, Transform parent, bool place, Vector3 pos, Quaternion rot)
        {
            GameObject src = original as GameObject ?? ((Component)original).gameObject;
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            GameObject copy = null;
            Build(() =>
            {
                copy = CloneTree(src, map);
                copy.name = src.name + "(Clone)";
                foreach (KeyValuePair<Object, Object> pair in map)
                    if (pair.Key is Component sc) CopyFields(sc, (Component)pair.Value, map);
                if (parent != null) copy.transform.SetParent(parent, false);
                if (place) { copy.transform.position = pos; copy.transform.rotation = rot; }
            });
            return original is GameObject ? copy : map[original];
        }

        static GameObject CloneTree(GameObject s, Dictionary<Object, Object> map)
        {
            GameObject g = new GameObject(s.name);
            g.active = s.active; g.tag = s.tag; g.layer = s.layer;
            map[s] = g;
            foreach (Component sc in s.components)
            {
                Component c = sc == s.transform && sc.GetType() == typeof(Transform) ? g.transform : (Component)Activator.CreateInstance(sc.GetType(), true);
                if (c != g.transform) { g.Attach(c); if (!(c is Transform)) Added(c); }
                map[sc] = c;
            }
            g.transform.localPosition = s.transform.localPosition;
            g.transform.localRotation = s.transform.localRotation;
            g.transform.localScale = s.transform.localScale;
            foreach (Transform t in s.transform.children)
                CloneTree(t.gameObject, map).transform.SetParent(g.transform, false);
            return g;
        }

        static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
        {
            // Every instance field declared below the engine base classes is copied, private and
            // non-serialized ones included, with references to the original's objects and
            // components remapped to their copies. Unity's Instantiate copies only serialized
            // fields.
            if (from is Behaviour b) ((Behaviour)to)._enabled = b._enabled;
            for (Type t = from.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component) && t != typeof(Transform); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    f.SetValue(to, Remap(f.GetValue(from), map, 0));
        }

        static readonly MethodInfo memberwiseClone = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic);

        static object Remap(object value, Dictionary<Object, Object> map, int depth)
        {
            if (value == null || depth > 8) return value;
            if (value is Object o) return map.TryGetValue(o, out Object m) ? m : o;
            if (value is Array a)
            {
                Array copy = (Array)a.Clone();
                for (int i = 0; i < copy.Length; i++) copy.SetValue(Remap(copy.GetValue(i), map, depth + 1), i);
                return copy;
            }
            Type type = value.GetType();
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                IList list = (IList)Activator.CreateInstance(type);
                foreach (object item in (IList)value) list.Add(Remap(item, map, depth + 1));
                return list;
            }
            if (type.IsClass && type != typeof(string) && type.IsDefined(typeof(SerializableAttribute), false) && !typeof(Delegate).IsAssignableFrom(type))
            {
                object copy = memberwiseClone.Invoke(value, null);
                for (Type t = type; t != null && t != typeof(object); t = t.BaseType)
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        f.SetValue(copy, Remap(f.GetValue(copy), map, depth + 1));
                return copy;
            }
            return value;
        }
    }
}
