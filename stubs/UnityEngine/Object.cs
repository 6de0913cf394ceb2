// Stand-in for the Unity engine (not the engine): Object, GameObject, Component, Behaviour, Transform.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        string _name = "";
        public virtual string name { get => _name; set => _name = value; }
        internal static bool IsNull(Object o) => (object)o == null || o.destroyed;
        public static bool operator ==(Object a, Object b) { bool x = IsNull(a), y = IsNull(b); return x || y ? x && y : ReferenceEquals(a, b); }
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => !IsNull(o);
        public override bool Equals(object o) => o == null ? IsNull(this) : o is Object b && this == b;
        public override int GetHashCode() => System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this);
        public override string ToString() => IsNull(this) ? "null" : name + " (" + GetType().FullName + ")";

        public static T Instantiate<T>(T original) where T : Object => (T)Engine.Clone(original, false, default, default);
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object => (T)Engine.Clone(original, true, position, rotation);
        public static void Destroy(Object obj) => Destroy(obj, 0f);
        public static void Destroy(Object obj, float t)
        {
            if (IsNull(obj)) return;
            // With no delay the object is destroyed at once, including its OnDisable and OnDestroy
            // calls. Unity defers destruction to the end of the current frame, so the object stays
            // usable until then.
            if (t > 0f) Engine.delayed.Add((obj, Engine.timeD + t)); else Engine.DestroyNow(obj);
        }
        public static void DontDestroyOnLoad(Object target)
        {
            GameObject g = target as GameObject ?? (target as Component)?.gameObject;
            if (g != null) g.transform.root.gameObject.keep = true;
        }
        public static Object[] FindObjectsOfType(Type type) => Engine.FindAll(type).ToArray();
        public static T[] FindObjectsOfType<T>() where T : Object => Engine.FindAll(typeof(T)).ConvertAll(o => (T)o).ToArray();
        public static T FindObjectOfType<T>() where T : Object { var l = Engine.FindAll(typeof(T)); return l.Count > 0 ? (T)l[0] : null; }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> comps = new List<Component>();
        internal bool activeF = true, keep, prefabRoot;
        internal readonly long id;
        public string tag = "Untagged";
        public Transform transform { get; }
        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { go = this };
            comps.Add(transform);
            id = ++Engine.serial;
            Engine.objects.Add(this);
        }
        public GameObject gameObject => this;
        public bool activeSelf => activeF;
        public bool activeInHierarchy => !destroyed && activeF && (transform.par == null || transform.par.go.activeInHierarchy);
        internal bool IsPrefab => transform.root.go.prefabRoot;
        internal bool Live => activeInHierarchy && !IsPrefab;
        public bool CompareTag(string t) => tag == t;
        public void SetActive(bool value)
        {
            if (value != activeF) Engine.ChangeState(this, () => activeF = value);
        }
        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
        public Component AddComponent(Type type)
        {
            var c = (Component)Activator.CreateInstance(type, true);
            c.go = this;
            comps.Add(c);
            Engine.Refresh(c);
            return c;
        }
        public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));
        public Component GetComponent(Type type)
        {
            foreach (var c in comps) if (type.IsInstanceOfType(c)) return c;
            return null;
        }
        public T GetComponentInParent<T>()
        {
            for (Transform t = transform; t != null; t = t.par) { object c = t.go.GetComponent(typeof(T)); if (c != null) return (T)c; }
            return default;
        }
        public T[] GetComponentsInChildren<T>()
        {
            var r = new List<T>();
            Collect(this, r);
            return r.ToArray();
        }
        static void Collect<T>(GameObject g, List<T> r)
        {
            if (!g.activeInHierarchy) return;
            foreach (var c in g.comps) if (c is T t) r.Add(t);
            foreach (var k in g.transform.kids) Collect(k.go, r);
        }
        public void SendMessage(string methodName, object value) => SendMessage(methodName, value, SendMessageOptions.RequireReceiver);
        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            if (!activeInHierarchy) return;
            bool any = false;
            foreach (var c in comps.ToArray())
            {
                if (!(c is MonoBehaviour) || c.destroyed) continue;
                var m = Engine.FindMethod(c.GetType(), methodName, value == null ? 0 : 1) ?? Engine.FindMethod(c.GetType(), methodName, value == null ? 1 : 0);
                if (m == null) continue;
                any = true;
                var ps = m.GetParameters();
                object[] args = ps.Length == 0 ? null : new[] { Engine.ConvertArg(value, ps[0].ParameterType) };
                Engine.Invoke(m, c, args);
            }
            if (!any && options == SendMessageOptions.RequireReceiver) Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }
        /// <summary>
        /// This matches only the exact name of a live object, whereas Unity also accepts a
        /// slash-separated hierarchy path.
        /// </summary>
        public static GameObject Find(string name) => Engine.objects.Find(o => o.name == name && o.Live);
    }

    public class Component : Object
    {
        internal GameObject go;
        public GameObject gameObject => go;
        public Transform transform => go.transform;
        public override string name { get => go.name; set => go.name = value; }
        public string tag { get => go.tag; set => go.tag = value; }
        public bool CompareTag(string t) => go.CompareTag(t);
        public T GetComponent<T>() => go.GetComponent<T>();
        public Component GetComponent(Type type) => go.GetComponent(type);
        public T GetComponentInParent<T>() => go.GetComponentInParent<T>();
        public T[] GetComponentsInChildren<T>() => go.GetComponentsInChildren<T>();
        public void SendMessage(string methodName, object value) => go.SendMessage(methodName, value);
    }

    public class Behaviour : Component
    {
        internal bool enabledF = true, awoken, started, onEnabled;
        public bool enabled
        {
            get => enabledF;
            set { if (value != enabledF) { enabledF = value; Engine.Refresh(this); } }
        }
    }

    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

    public class Transform : Component
    {
        internal Transform par;
        internal readonly List<Transform> kids = new List<Transform>();
        internal Vector3 lp, ls = Vector3.one;
        internal Quaternion lr = Quaternion.identity;
        public Vector3 localPosition { get => lp; set => lp = value; }
        public Vector3 localScale { get => ls; set => ls = value; }
        internal Vector3 lossyScale => par == null ? ls : Vector3.Scale(par.lossyScale, ls);
        public Vector3 position
        {
            get => par == null ? lp : par.TransformPoint(lp);
            set => lp = par == null ? value : par.InverseTransformPoint(value);
        }
        public Quaternion rotation
        {
            get => par == null ? lr : par.rotation * lr;
            set => lr = par == null ? value : Quaternion.Inverse(par.rotation) * value;
        }
        public Vector3 right => rotation * Vector3.right;
        public Vector3 forward => rotation * Vector3.forward;
        internal Vector3 TransformPoint(Vector3 p) => position + rotation * Vector3.Scale(lossyScale, p);
        internal Vector3 InverseTransformPoint(Vector3 p)
        {
            Vector3 v = Quaternion.Inverse(rotation) * (p - position), s = lossyScale;
            return new Vector3(s.x == 0 ? 0 : v.x / s.x, s.y == 0 ? 0 : v.y / s.y, s.z == 0 ? 0 : v.z / s.z);
        }
        public void Rotate(Vector3 eulers) => lr = lr * Quaternion.Euler(eulers);
        public void Rotate(float x, float y, float z) => Rotate(new Vector3(x, y, z));
        // Setting the parent keeps the world position and rotation.
        public Transform parent
        {
            get => par;
            set
            {
                if (ReferenceEquals(value, par)) return;
                Vector3 wp = position; Quaternion wr = rotation;
                Engine.ChangeState(go, () =>
                {
                    par?.kids.Remove(this);
                    par = value;
                    value?.kids.Add(this);
                    position = wp; rotation = wr;
                });
            }
        }
        public Transform root => par == null ? this : par.root;
        public int childCount => kids.Count;
        public Transform GetChild(int index) => kids[index];
    }
}
