// Stand-in for the Unity engine (not the engine): the host API and the player loop (frames, lifecycle, scenes, Instantiate).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public static float FrameTime = 0.02f;
        public static string LoadedScene { get; private set; }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<(MonoBehaviour b, string m, double t)> invokes = new List<(MonoBehaviour, string, double)>();
        internal static readonly List<(Object o, double t)> delayed = new List<(Object, double)>();
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        internal static long serial;
        internal static bool building;
        internal static double timeD;
        internal static int frameNo;
        static string pendingLoad, asyncName;
        static AsyncOperation asyncOp;
        const double Eps = 1e-4;

        public static void RegisterScene(string name, Action build) => scenes[name] = build;

        public static void Start(string firstScene)
        {
            foreach (var o in objects) { o.destroyed = true; foreach (var c in o.comps) c.destroyed = true; }
            objects.Clear(); coroutines.Clear(); invokes.Clear(); delayed.Clear();
            pendingLoad = null; asyncOp = null; asyncName = null; building = false;
            timeD = 0; frameNo = 0; Time.time = 0; Time.deltaTime = FrameTime;
            AudioListener.volume = 1f;
            PlayerPrefs.Reload();
            LoadNow(firstScene);
        }

        public static GameObject Prefab(string name) => new GameObject(name) { prefabRoot = true };

        public static void Wait(float seconds)
        {
            int n = (int)Math.Ceiling(seconds / FrameTime - Eps);
            for (int i = 0; i < n; i++) Frame();
        }

        public static void Frame()
        {
            frameNo++;
            // Each frame advances time by the fixed FrameTime, unlike Unity, where deltaTime
            // follows the real length of each frame. So after five frames at 0.02, Time.time is
            // 0.1.
            Time.deltaTime = FrameTime; timeD += FrameTime; Time.time = (float)timeD;
            var bs = new List<MonoBehaviour>();
            foreach (var o in objects.ToArray()) if (o.Live) foreach (var c in o.comps) if (c is MonoBehaviour b) bs.Add(b);
            foreach (var b in bs) if (!b.started && Runs(b)) { b.started = true; if (Call(b, "Start") is IEnumerator e) b.StartCoroutine(e); }
            foreach (var b in bs) if (b.started && Runs(b)) Call(b, "Update");
            foreach (var o in objects.ToArray())
                if (o.Live) foreach (var c in o.comps.ToArray()) if (c is AI.NavMeshAgent a && a.enabledF) a.Tick();
            foreach (var c in coroutines.ToArray()) if (!c.done && c.frame < frameNo && Due(c)) Step(c);
            coroutines.RemoveAll(c => c.done);
            var dueInv = invokes.FindAll(i => i.t <= timeD + Eps);
            invokes.RemoveAll(i => i.t <= timeD + Eps);
            foreach (var i in dueInv)
            {
                if (Object.IsNull(i.b)) continue;
                var m = FindMethod(i.b.GetType(), i.m, 0);
                if (m == null) Debug.LogError("Trying to Invoke method: " + i.b.GetType().Name + "." + i.m + " couldn't be called.");
                else Invoke(m, i.b, null);
            }
            var dueDes = delayed.FindAll(d => d.t <= timeD + Eps);
            delayed.RemoveAll(d => d.t <= timeD + Eps);
            foreach (var d in dueDes) Object.Destroy(d.o);
            if (asyncOp != null)
            {
                if (asyncOp.progress >= 0.9f - 1e-5f)
                {
                    var op = asyncOp; asyncOp = null;
                    LoadNow(asyncName);
                    op.progress = 1f; op.isDone = true;
                }
                else asyncOp.progress = Math.Min(0.9f, asyncOp.progress + 0.3f);
            }
            if (pendingLoad != null) { var n = pendingLoad; pendingLoad = null; LoadNow(n); }
        }

        static bool Runs(Behaviour b) => !b.destroyed && b.enabledF && b.go.Live;

        static bool Due(Coroutine c)
        {
            switch (c.wait)
            {
                case WaitForSeconds _: return timeD + Eps >= c.wake;
                case Coroutine o: return o.done;
                case AsyncOperation a: return a.isDone;
                default: return true;
            }
        }

        internal static void Step(Coroutine c)
        {
            while (!c.done)
            {
                var e = c.stack.Peek();
                bool more;
                try { more = e.MoveNext(); }
                catch { c.done = true; throw; }
                if (c.done) return;
                if (!more)
                {
                    c.stack.Pop();
                    if (c.stack.Count == 0) c.done = true;
                    continue;
                }
                object y = e.Current;
                if (y is IEnumerator nested) { c.stack.Push(nested); continue; }
                c.wait = y; c.frame = frameNo;
                if (y is WaitForSeconds w) c.wake = timeD + w.seconds;
                return;
            }
        }

        internal static void ChangeState(GameObject g, Action change)
        {
            var sub = new List<GameObject>();
            Subtree(g, sub);
            var was = sub.ConvertAll(o => o.Live);
            change();
            for (int i = 0; i < sub.Count; i++) if (was[i] && !sub[i].Live) StopRoutines(sub[i]);
            foreach (var o in sub) foreach (var c in o.comps.ToArray()) Refresh(c);
        }

        static void Subtree(GameObject g, List<GameObject> r) { r.Add(g); foreach (var k in g.transform.kids) Subtree(k.go, r); }

        static void StopRoutines(GameObject g)
        {
            foreach (var c in coroutines) if (ReferenceEquals(c.owner.go, g)) c.done = true;
        }

        internal static void Refresh(Component c)
        {
            if (building || c.destroyed || !(c is Behaviour b)) return;
            bool live = b.go.Live;
            if (live && !b.awoken)
            {
                b.awoken = true;
                Call(b, "Awake");
                if (b.destroyed) return;
                live = b.go.Live;
            }
            bool want = live && b.enabledF;
            if (want && !b.onEnabled) { b.onEnabled = true; Call(b, "OnEnable"); }
            else if (!want && b.onEnabled) { b.onEnabled = false; Call(b, "OnDisable"); }
        }

        internal static void DestroyNow(Object o)
        {
            if (o.destroyed) return;
            // Destroying a Transform here destroys its whole GameObject. Unity refuses to destroy
            // a Transform component and logs an error instead.
            if (o is Transform t) { DestroyNow(t.go); return; }
            var cs = new List<Component>();
            var gs = new List<GameObject>();
            if (o is GameObject g) { Subtree(g, gs); foreach (var x in gs) cs.AddRange(x.comps); }
            else if (o is Component one) cs.Add(one);
            else { o.destroyed = true; return; }
            try
            {
                foreach (var c in cs) if (c is Behaviour b && b.onEnabled && !b.destroyed) { b.onEnabled = false; Call(b, "OnDisable"); }
                foreach (var c in cs) if (c is Behaviour b && b.awoken && !b.destroyed) Call(b, "OnDestroy");
            }
            finally
            {
                foreach (var c in cs) { c.destroyed = true; c.go.comps.Remove(c); }
                foreach (var x in gs) { x.destroyed = true; objects.Remove(x); }
                if (o is GameObject r) r.transform.par?.kids.Remove(r.transform);
                foreach (var c in coroutines) if (c.owner.destroyed) c.done = true;
                invokes.RemoveAll(i => i.b.destroyed);
            }
        }

        internal static void RequestLoad(string name) { Check(name); pendingLoad = name; }

        internal static AsyncOperation RequestLoadAsync(string name)
        {
            Check(name);
            asyncName = name;
            return asyncOp = new AsyncOperation();
        }

        static void Check(string name)
        {
            if (name == null || !scenes.ContainsKey(name))
                throw new InvalidOperationException("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings (no scene registered under that name with Engine.RegisterScene).");
        }

        static void LoadNow(string name)
        {
            Check(name);
            foreach (var o in objects.ToArray())
                if (!o.destroyed && o.transform.par == null && !o.keep && !o.prefabRoot) DestroyNow(o);
            LoadedScene = name;
            long start = serial;
            building = true;
            try { scenes[name](); }
            finally { building = false; }
            foreach (var o in objects.FindAll(x => x.id > start)) foreach (var c in o.comps.ToArray()) Refresh(c);
        }

        internal static List<Object> FindAll(Type type)
        {
            var r = new List<Object>();
            foreach (var o in objects)
            {
                if (!o.Live) continue;
                if (type.IsInstanceOfType(o)) r.Add(o);
                else foreach (var c in o.comps) if (type.IsInstanceOfType(c)) r.Add(c);
            }
            return r;
        }

        static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();

        internal static MethodInfo FindMethod(Type type, string name, int argc)
        {
            if (methods.TryGetValue((type, name, argc), out var m)) return m;
            for (var t = type; t != null && m == null; t = t.BaseType)
                foreach (var x in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (x.Name == name && x.GetParameters().Length == argc && !x.IsGenericMethodDefinition) { m = x; break; }
            return methods[(type, name, argc)] = m;
        }

        internal static object Call(Component c, string name)
        {
            var m = FindMethod(c.GetType(), name, 0);
            return m == null ? null : Invoke(m, c, null);
        }

        /// <summary>
        /// DoNotWrapExceptions lets an exception from Start, Update, Awake or an invoked method
        /// reach the caller of Frame unwrapped. Unity instead logs such exceptions and carries on
        /// with the frame.
        /// </summary>
        internal static object Invoke(MethodInfo m, object target, object[] args) =>
            m.Invoke(target, BindingFlags.DoNotWrapExceptions, null, args, null);

        internal static object ConvertArg(object v, Type t)
        {
            if (v == null) return t.IsValueType ? Activator.CreateInstance(t) : null;
            if (t.IsInstanceOfType(v)) return v;
            if (t.IsEnum) return Enum.ToObject(t, v);
            if (v is IConvertible) return Convert.ChangeType(v, t, System.Globalization.CultureInfo.InvariantCulture);
            return v;
        }

        internal static Object Clone(Object original, bool pose, Vector3 pos, Quaternion rot)
        {
            GameObject src = original as GameObject ?? ((Component)original).gameObject;
            var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            var pairs = new List<(Component, Component)>();
            var copies = new List<GameObject>();
            var root = Copy(src, null, map, pairs, copies);
            root.name = src.name + "(Clone)";
            root.transform.lp = pose ? pos : src.transform.position;
            root.transform.lr = pose ? rot : src.transform.rotation;
            foreach (var (s, d) in pairs) CopyFields(s, d, map);
            if (!building) foreach (var o in copies) foreach (var c in o.comps.ToArray()) Refresh(c);
            return original is GameObject ? root : (Object)map[original];
        }

        static GameObject Copy(GameObject s, Transform parent, Dictionary<object, object> map, List<(Component, Component)> pairs, List<GameObject> copies)
        {
            var d = new GameObject(s.name) { tag = s.tag, activeF = s.activeF };
            copies.Add(d);
            map[s] = d; map[s.transform] = d.transform;
            d.transform.lp = s.transform.lp; d.transform.lr = s.transform.lr; d.transform.ls = s.transform.ls;
            if (parent != null) { d.transform.par = parent; parent.kids.Add(d.transform); }
            foreach (var c in s.comps)
            {
                if (c is Transform) continue;
                var n = (Component)Activator.CreateInstance(c.GetType(), true);
                n.go = d;
                if (c is Behaviour b) ((Behaviour)n).enabledF = b.enabledF;
                d.comps.Add(n); map[c] = n; pairs.Add((c, n));
            }
            foreach (var k in s.transform.kids) Copy(k.go, d.transform, map, pairs, copies);
            return d;
        }

        static readonly Dictionary<Type, List<FieldInfo>> fieldCache = new Dictionary<Type, List<FieldInfo>>();

        static void CopyFields(Component s, Component d, Dictionary<object, object> map)
        {
            if (!fieldCache.TryGetValue(s.GetType(), out var fs))
            {
                fs = new List<FieldInfo>();
                for (var t = s.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
                    fs.AddRange(t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly));
                fieldCache[s.GetType()] = fs;
            }
            // Every instance field declared below MonoBehaviour, Behaviour or Component is copied
            // here, including private, non-serialized and dictionary fields. Unity's Instantiate
            // copies only serialized fields and leaves the rest at their defaults.
            foreach (var f in fs) f.SetValue(d, Remap(f.GetValue(s), map));
        }

        static object Remap(object v, Dictionary<object, object> map)
        {
            switch (v)
            {
                case null: return null;
                case Object o: return map.TryGetValue(o, out var r) ? r : o;
                case Array a when a.Rank == 1:
                    var na = (Array)a.Clone();
                    if (!a.GetType().GetElementType().IsValueType) for (int i = 0; i < a.Length; i++) na.SetValue(Remap(a.GetValue(i), map), i);
                    return na;
                case Events.UnityEvent e: return e.Copy();
                case IList l when v.GetType().IsGenericType:
                    var nl = (IList)Activator.CreateInstance(v.GetType());
                    foreach (var x in l) nl.Add(Remap(x, map));
                    return nl;
                case IDictionary dct when v.GetType().IsGenericType:
                    var nd = (IDictionary)Activator.CreateInstance(v.GetType());
                    foreach (DictionaryEntry x in dct) nd[x.Key] = Remap(x.Value, map);
                    return nd;
                default: return v;
            }
        }
    }
}
