// Small replacement for the iTween tweening asset, written from its callers.
// Each call adds one iTween component to the target; it runs over frames and removes itself when done.
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType { linear, easeOutSine, easeInSine, easeOutBounce, easeOutBack, easeInBack, easeInOutQuad }
    public enum LoopType { none, loop, pingPong }

    enum Kind { Move, Scale, Value, Shake, PunchPosition, PunchScale }

    Kind kind;
    Hashtable args;
    float time = 1f, delay, elapsed;
    /// <summary>
    /// Without an easetype the tween moves linearly here, while iTween's own default ease is
    /// easeOutExpo.
    /// </summary>
    EaseType ease = EaseType.linear;
    LoopType loop = LoopType.none;
    bool started, reverse, local, ints;
    Vector3 from, to;
    float vFrom, vTo;
    string onUpdate;
    GameObject updateTarget;

    /// <summary>
    /// A trailing key without a value is dropped silently here, whereas iTween's Hash reports an
    /// error for an odd number of arguments.
    /// </summary>
    public static Hashtable Hash(params object[] args)
    {
        Hashtable h = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2) h[args[i]] = args[i + 1];
        return h;
    }

    public static void MoveTo(GameObject target, Hashtable args) { Launch(target, args, Kind.Move); }
    public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, args, Kind.Scale); }
    public static void ValueTo(GameObject target, Hashtable args) { Launch(target, args, Kind.Value); }
    public static void ShakePosition(GameObject target, Hashtable args) { Launch(target, args, Kind.Shake); }
    public static void PunchPosition(GameObject target, Hashtable args) { Launch(target, args, Kind.PunchPosition); }
    public static void PunchScale(GameObject target, Hashtable args) { Launch(target, args, Kind.PunchScale); }

    public static void ShakePosition(GameObject target, Vector3 amount, float time)
    {
        Launch(target, Hash("amount", amount, "time", time), Kind.Shake);
    }

    // Jumps to the given scale now and tweens back to the current one.
    public static void ScaleFrom(GameObject target, Hashtable args)
    {
        Vector3 back = target.transform.localScale;
        target.transform.localScale = Axes(args, "scale", back);
        Hashtable h = new Hashtable(args);
        h.Remove("x"); h.Remove("y"); h.Remove("z");
        h["scale"] = back;
        Launch(target, h, Kind.Scale);
    }

    /// <summary>
    /// Of the callback keys only onupdate, with onupdatetarget, is used, and only in Begin.
    /// oncomplete and onstart are never read, so no start or completion message is sent, unlike
    /// iTween, which sends both.
    /// </summary>
    static void Launch(GameObject target, Hashtable args, Kind kind)
    {
        iTween t = target.AddComponent<iTween>();
        t.kind = kind;
        t.args = args;
        if (args.Contains("time")) t.time = Num(args["time"]);
        if (args.Contains("delay")) t.delay = Num(args["delay"]);
        if (args.Contains("easetype")) t.ease = (EaseType)args["easetype"];
        if (args.Contains("looptype")) t.loop = (LoopType)args["looptype"];
        if (args.Contains("islocal")) t.local = (bool)args["islocal"];
    }

    static float Num(object o) { return System.Convert.ToSingle(o); }

    static Vector3 Axes(Hashtable a, string key, Vector3 v)
    {
        if (a.Contains(key)) v = (Vector3)a[key];
        if (a.Contains("x")) v.x = Num(a["x"]);
        if (a.Contains("y")) v.y = Num(a["y"]);
        if (a.Contains("z")) v.z = Num(a["z"]);
        return v;
    }

    Vector3 Position
    {
        get { return local ? transform.localPosition : transform.position; }
        set { if (local) transform.localPosition = value; else transform.position = value; }
    }

    // Start values are read when the tween starts, after its delay.
    void Begin()
    {
        started = true;
        switch (kind)
        {
            case Kind.Move: from = Position; to = Axes(args, "position", from); break;
            case Kind.Scale: from = transform.localScale; to = Axes(args, "scale", from); break;
            case Kind.Shake: case Kind.PunchPosition: from = Position; to = (Vector3)args["amount"]; break;
            case Kind.PunchScale: from = transform.localScale; to = (Vector3)args["amount"]; break;
            case Kind.Value:
                vFrom = Num(args["from"]);
                vTo = Num(args["to"]);
                ints = args["from"] is int && args["to"] is int;
                onUpdate = args["onupdate"] as string;
                updateTarget = args.Contains("onupdatetarget") ? (GameObject)args["onupdatetarget"] : gameObject;
                break;
        }
    }

    void Update()
    {
        if (delay > 0f) { delay -= Time.deltaTime; return; }
        if (!started) Begin();
        elapsed += Time.deltaTime;
        bool done = elapsed >= time - 0.0001f;
        float p = done ? 1f : elapsed / time;
        Apply(reverse ? 1f - p : p);
        if (!done) return;
        if (loop == LoopType.none) { Destroy(this); return; }
        elapsed = 0f;
        if (loop == LoopType.pingPong) reverse = !reverse;
    }

    void Apply(float p)
    {
        float e = Ease(p);
        switch (kind)
        {
            case Kind.Move: Position = Lerp(from, to, e); break;
            case Kind.Scale: transform.localScale = Lerp(from, to, e); break;
            case Kind.Shake:
                float d = 1f - p;
                Position = p >= 1f ? from : from + new Vector3(Random.Range(-to.x, to.x) * d,
                    Random.Range(-to.y, to.y) * d, Random.Range(-to.z, to.z) * d);
                break;
            case Kind.PunchPosition: Position = from + to * Punch(p); break;
            case Kind.PunchScale: transform.localScale = from + to * Punch(p); break;
            case Kind.Value:
                float v = e == 1f ? vTo : vFrom + (vTo - vFrom) * e;
                if (onUpdate == null) break;
                if (ints) updateTarget.SendMessage(onUpdate, Mathf.RoundToInt(v), SendMessageOptions.DontRequireReceiver);
                else updateTarget.SendMessage(onUpdate, v, SendMessageOptions.DontRequireReceiver);
                break;
        }
    }

    static Vector3 Lerp(Vector3 a, Vector3 b, float e) { return e == 1f ? b : a + (b - a) * e; }

    // Decaying oscillation, zero at both ends.
    static float Punch(float t)
    {
        if (t <= 0f || t >= 1f) return 0f;
        return Mathf.Pow(2f, -10f * t) * Mathf.Sin(t * 2f * Mathf.PI / 0.3f);
    }

    float Ease(float t)
    {
        if (t <= 0f) return 0f;
        if (t >= 1f) return 1f;
        const float c1 = 1.70158f, c3 = c1 + 1f;
        switch (ease)
        {
            case EaseType.easeInSine: return 1f - Mathf.Cos(t * Mathf.PI / 2f);
            case EaseType.easeOutSine: return Mathf.Sin(t * Mathf.PI / 2f);
            case EaseType.easeInOutQuad: return t < 0.5f ? 2f * t * t : 1f - (2f - 2f * t) * (2f - 2f * t) / 2f;
            case EaseType.easeInBack: return c3 * t * t * t - c1 * t * t;
            case EaseType.easeOutBack: t -= 1f; return 1f + c3 * t * t * t + c1 * t * t;
            case EaseType.easeOutBounce:
                const float n = 7.5625f, d = 2.75f;
                if (t < 1f / d) return n * t * t;
                if (t < 2f / d) { t -= 1.5f / d; return n * t * t + 0.75f; }
                if (t < 2.5f / d) { t -= 2.25f / d; return n * t * t + 0.9375f; }
                t -= 2.625f / d; return n * t * t + 0.984375f;
            default: return t;
        }
    }
}
