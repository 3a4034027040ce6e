// Stand-in for the iTween tweening plug-in: only the calls, hash keys, ease types and loop types that src uses.
// Each call adds an iTween component to the target that tweens over frames in Update (scaled Time.deltaTime).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType { linear, spring, easeInQuart, easeInOutQuart, easeInSine, easeInOutSine, easeOutExpo, easeInOutExpo, easeOutBounce, easeInBack, easeOutBack, easeInElastic, easeOutElastic }
    public enum LoopType { none, loop, pingPong }

    enum Kind { Move, MoveAdd, Scale, Rotate, RotateFrom, RotateAdd, Value, PunchScale, ShakePosition, ShakeRotation, CameraFade }

    static readonly List<iTween> live = new List<iTween>();
    static GameObject cameraFade;
    static float cameraFadeAlpha;

    Dictionary<string, object> args;
    Kind kind;
    EaseType ease = EaseType.easeOutExpo;
    LoopType loop = LoopType.none;
    bool isLocal, started, reverse, done, sendInt;
    float time = 1f, delayLeft, speed, elapsed, fromF, toF;
    string tweenName, onUpdate, onComplete;
    GameObject onUpdateTarget, onCompleteTarget;
    object onCompleteParams;
    Vector3 from, to, amount;
    Quaternion startRot;

    public static Hashtable Hash(params object[] args)
    {
        Hashtable h = new Hashtable(args.Length / 2);
        // An odd trailing argument is silently dropped in this stub. The iTween plug-in instead
        // logs an error for an odd argument count and returns null.
        for (int i = 0; i + 1 < args.Length; i += 2) h[args[i]] = args[i + 1];
        return h;
    }

    public static void MoveTo(GameObject target, Hashtable args) { Launch(target, args, Kind.Move); }
    public static void MoveAdd(GameObject target, Hashtable args) { Launch(target, args, Kind.MoveAdd); }
    public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, args, Kind.Scale); }
    public static void RotateTo(GameObject target, Hashtable args) { Launch(target, args, Kind.Rotate); }
    public static void RotateAdd(GameObject target, Hashtable args) { Launch(target, args, Kind.RotateAdd); }
    public static void RotateFrom(GameObject target, Hashtable args) { Launch(target, args, Kind.RotateFrom); }
    public static void ValueTo(GameObject target, Hashtable args) { Launch(target, args, Kind.Value); }
    public static void PunchScale(GameObject target, Hashtable args) { Launch(target, args, Kind.PunchScale); }
    public static void ShakePosition(GameObject target, Hashtable args) { Launch(target, args, Kind.ShakePosition); }
    public static void ShakeRotation(GameObject target, Hashtable args) { Launch(target, args, Kind.ShakeRotation); }

    public static void Stop(GameObject target)
    {
        if (target == null) return;
        foreach (iTween t in target.GetComponents<iTween>()) t.Kill();
    }

    public static void StopByName(GameObject target, string name)
    {
        foreach (iTween t in target.GetComponents<iTween>()) if (t.tweenName == name) t.Kill();
    }

    public static GameObject CameraFadeAdd()
    {
        // Only an empty GameObject is created, and the fade level lives in cameraFadeAlpha, so
        // nothing covers the screen. The iTween plug-in draws a texture over the camera view
        // instead.
        if (cameraFade == null) { cameraFade = new GameObject("iTween Camera Fade"); cameraFadeAlpha = 0f; }
        return cameraFade;
    }

    public static void CameraFadeTo(float amount, float time)
    {
        if (cameraFade == null) return;
        Stop(cameraFade);
        Launch(cameraFade, Hash("amount", amount, "time", time), Kind.CameraFade);
    }

    static void Launch(GameObject target, Hashtable hash, Kind kind)
    {
        if (target == null) return;
        live.RemoveAll(t => t == null);
        iTween tw = target.AddComponent<iTween>();
        tw.Init(kind, hash);
        live.Add(tw);
    }

    void Kill() { done = true; live.Remove(this); Destroy(this); }

    void OnDestroy() { live.Remove(this); }

    // ---- argument reading (keys case-insensitive; int/double/float accepted) ----
    bool Has(string k) { return args.ContainsKey(k) && args[k] != null; }
    float F(string k, float def) { return Has(k) ? ToF(args[k]) : def; }
    static float ToF(object o) { return Convert.ToSingle(o, System.Globalization.CultureInfo.InvariantCulture); }
    static bool ToB(object o) { return o is bool b ? b : Convert.ToBoolean(o, System.Globalization.CultureInfo.InvariantCulture); }
    static GameObject ToGO(object o) { return o is GameObject g ? g : o is Component c ? c.gameObject : null; }
    static T ToEnum<T>(object o, T def) where T : struct
    {
        if (o is T e) return e;
        if (o is string s && Enum.TryParse(s, true, out T p)) return p;
        if (o is int i) return (T)Enum.ToObject(typeof(T), i);
        return def;
    }
    Vector3 Vec(string k, Vector3 def, bool localPos = false)
    {
        if (!Has(k)) return def;
        object o = args[k];
        if (o is Vector3 v) return v;
        if (o is Transform t) return k == "scale" ? t.localScale : localPos ? t.localPosition : t.position;
        return def;
    }
    Vector3 Axes(Vector3 v) { return new Vector3(F("x", v.x), F("y", v.y), F("z", v.z)); }

    void Init(Kind k, Hashtable hash)
    {
        kind = k;
        args = new Dictionary<string, object>();
        if (hash != null) foreach (DictionaryEntry e in hash) args[e.Key.ToString().ToLowerInvariant()] = e.Value;
        time = F("time", 1f);
        delayLeft = F("delay", 0f);
        speed = F("speed", 0f);
        isLocal = Has("islocal") && ToB(args["islocal"]);
        if (Has("easetype")) ease = ToEnum(args["easetype"], EaseType.easeOutExpo);
        if (Has("looptype")) loop = ToEnum(args["looptype"], LoopType.none);
        tweenName = Has("name") ? args["name"].ToString() : null;
        onUpdate = Has("onupdate") ? args["onupdate"].ToString() : null;
        onComplete = Has("oncomplete") ? args["oncomplete"].ToString() : null;
        onUpdateTarget = Has("onupdatetarget") ? ToGO(args["onupdatetarget"]) : gameObject;
        onCompleteTarget = Has("oncompletetarget") ? ToGO(args["oncompletetarget"]) : gameObject;
        onCompleteParams = Has("oncompleteparams") ? args["oncompleteparams"] : null;
        if (kind == Kind.RotateFrom)
        {
            // The "from" rotation is applied at once, so the object waits out any delay there.
            to = isLocal ? transform.localEulerAngles : transform.eulerAngles;
            from = Axes(Vec("rotation", to));
            to = Shortest(from, to);
            SetEuler(from);
        }
    }

    static Vector3 Shortest(Vector3 a, Vector3 b)
    {
        return new Vector3(a.x + Mathf.DeltaAngle(a.x, b.x), a.y + Mathf.DeltaAngle(a.y, b.y), a.z + Mathf.DeltaAngle(a.z, b.z));
    }

    void SetEuler(Vector3 e) { if (isLocal) transform.localEulerAngles = e; else transform.eulerAngles = e; }

    void Begin()
    {
        Transform tr = transform;
        float distance = 0f;
        switch (kind)
        {
            case Kind.Move:
                from = isLocal ? tr.localPosition : tr.position;
                to = Axes(Vec("position", from, isLocal));
                distance = (to - from).magnitude;
                break;
            case Kind.MoveAdd:
                from = tr.position;
                amount = Axes(Vec("amount", Vector3.zero));
                to = from + tr.rotation * amount;
                distance = amount.magnitude;
                break;
            case Kind.Scale:
                from = tr.localScale;
                to = Axes(Vec("scale", from));
                distance = (to - from).magnitude;
                break;
            case Kind.Rotate:
                from = isLocal ? tr.localEulerAngles : tr.eulerAngles;
                to = Shortest(from, Axes(Vec("rotation", from)));
                distance = (to - from).magnitude;
                break;
            case Kind.RotateFrom:
                distance = (to - from).magnitude;
                break;
            case Kind.RotateAdd:
                startRot = isLocal ? tr.localRotation : tr.rotation;
                from = Vector3.zero;
                to = Axes(Vec("amount", Vector3.zero));
                distance = to.magnitude;
                break;
            case Kind.Value:
                fromF = F("from", 0f);
                toF = F("to", 0f);
                distance = Mathf.Abs(toF - fromF);
                sendInt = args.ContainsKey("from") && args["from"] is int && args.ContainsKey("to") && args["to"] is int && ReceiverTakesInt();
                break;
            case Kind.PunchScale:
                from = tr.localScale;
                amount = Axes(Vec("amount", Vector3.zero));
                break;
            case Kind.ShakePosition:
                from = isLocal ? tr.localPosition : tr.position;
                amount = Axes(Vec("amount", Vector3.zero));
                break;
            case Kind.ShakeRotation:
                from = isLocal ? tr.localEulerAngles : tr.eulerAngles;
                amount = Axes(Vec("amount", Vector3.zero));
                break;
            case Kind.CameraFade:
                fromF = cameraFadeAlpha;
                toF = F("amount", 0f);
                break;
        }
        if (speed > 0f) time = distance / speed;
    }

    bool ReceiverTakesInt()
    {
        if (onUpdate == null || onUpdateTarget == null) return false;
        foreach (MonoBehaviour mb in onUpdateTarget.GetComponents<MonoBehaviour>())
            foreach (MethodInfo m in mb.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                if (m.Name == onUpdate)
                {
                    ParameterInfo[] ps = m.GetParameters();
                    if (ps.Length == 1) return ps[0].ParameterType == typeof(int);
                }
        return false;
    }

    void Update()
    {
        if (done) return;
        float dt = Time.deltaTime;
        if (!started)
        {
            if (delayLeft > 0f)
            {
                delayLeft -= dt;
                if (delayLeft > 0f) return;
                dt = -delayLeft;
            }
            Begin();
            started = true;
        }
        elapsed += dt;
        float p = time <= 0f ? 1f : Mathf.Clamp01(elapsed / time);
        Apply(reverse ? 1f - p : p, p >= 1f);
        if (done || p < 1f) return;
        switch (loop)
        {
            case LoopType.loop: elapsed = 0f; break;
            case LoopType.pingPong: elapsed = 0f; reverse = !reverse; break;
            default:
                done = true;
                if (onComplete != null && onCompleteTarget != null)
                    onCompleteTarget.SendMessage(onComplete, onCompleteParams, SendMessageOptions.DontRequireReceiver);
                live.Remove(this);
                Destroy(this);
                break;
        }
    }

    void Apply(float p, bool end)
    {
        Transform tr = transform;
        float e = Ease(ease, p);
        object value = null;
        switch (kind)
        {
            case Kind.Move:
                if (isLocal) tr.localPosition = Vector3.LerpUnclamped(from, to, e); else tr.position = Vector3.LerpUnclamped(from, to, e);
                break;
            case Kind.MoveAdd:
                tr.position = Vector3.LerpUnclamped(from, to, e);
                break;
            case Kind.Scale:
                tr.localScale = Vector3.LerpUnclamped(from, to, e);
                break;
            case Kind.Rotate:
            case Kind.RotateFrom:
                SetEuler(Vector3.LerpUnclamped(from, to, e));
                break;
            case Kind.RotateAdd:
                Quaternion r = startRot * Quaternion.Euler(Vector3.LerpUnclamped(from, to, e));
                if (isLocal) tr.localRotation = r; else tr.rotation = r;
                break;
            case Kind.Value:
                float v = Mathf.LerpUnclamped(fromF, toF, e);
                value = sendInt ? (object)Mathf.RoundToInt(v) : v;
                break;
            case Kind.PunchScale:
                tr.localScale = from + amount * Punch(p);
                break;
            case Kind.ShakePosition:
            case Kind.ShakeRotation:
                Vector3 s = from;
                if (!end)
                {
                    float k = 1f - p;
                    s += new Vector3(amount.x * UnityEngine.Random.Range(-1f, 1f), amount.y * UnityEngine.Random.Range(-1f, 1f), amount.z * UnityEngine.Random.Range(-1f, 1f)) * k;
                }
                if (kind == Kind.ShakeRotation) SetEuler(s);
                else if (isLocal) tr.localPosition = s; else tr.position = s;
                break;
            case Kind.CameraFade:
                cameraFadeAlpha = Mathf.LerpUnclamped(fromF, toF, e);
                break;
        }
        if (onUpdate != null && onUpdateTarget != null)
            onUpdateTarget.SendMessage(onUpdate, value, SendMessageOptions.DontRequireReceiver);
    }

    // Decaying oscillation that starts and ends at 0 (for punch).
    static float Punch(float t)
    {
        if (t <= 0f || t >= 1f) return 0f;
        // This is not iTween's punch curve, which decays exponentially with a shorter period. Here
        // the curve makes three sine cycles that shrink with (1 - t) squared, so punch motion
        // differs in shape and timing.
        return Mathf.Sin(t * Mathf.PI * 6f) * (1f - t) * (1f - t);
    }

    // Penner easing curves, normalised to t in [0,1] -> fraction of the way from start to end.
    static float Ease(EaseType type, float t)
    {
        const float s = 1.70158f;
        switch (type)
        {
            case EaseType.linear: return t;
            case EaseType.easeInQuart: return t * t * t * t;
            case EaseType.easeInOutQuart:
                if (t < 0.5f) return 8f * t * t * t * t;
                { float u = 1f - t; return 1f - 8f * u * u * u * u; }
            case EaseType.easeInSine: return 1f - Mathf.Cos(t * Mathf.PI * 0.5f);
            case EaseType.easeInOutSine: return -0.5f * (Mathf.Cos(Mathf.PI * t) - 1f);
            case EaseType.easeOutExpo: return t >= 1f ? 1f : 1f - Mathf.Pow(2f, -10f * t);
            case EaseType.easeInOutExpo:
                if (t <= 0f) return 0f;
                if (t >= 1f) return 1f;
                return t < 0.5f ? 0.5f * Mathf.Pow(2f, 10f * (2f * t - 1f)) : 0.5f * (2f - Mathf.Pow(2f, -10f * (2f * t - 1f)));
            case EaseType.easeOutBounce: return Bounce(t);
            case EaseType.easeInBack: return t * t * ((s + 1f) * t - s);
            case EaseType.easeOutBack: { float u = t - 1f; return u * u * ((s + 1f) * u + s) + 1f; }
            case EaseType.easeInElastic:
                if (t <= 0f) return 0f;
                if (t >= 1f) return 1f;
                { float u = t - 1f; return -(Mathf.Pow(2f, 10f * u) * Mathf.Sin((u - 0.075f) * (2f * Mathf.PI) / 0.3f)); }
            case EaseType.easeOutElastic:
                if (t <= 0f) return 0f;
                if (t >= 1f) return 1f;
                return Mathf.Pow(2f, -10f * t) * Mathf.Sin((t - 0.075f) * (2f * Mathf.PI) / 0.3f) + 1f;
            case EaseType.spring:
                // Overshoots and settles on the end value with a decaying wobble.
                if (t >= 1f) return 1f;
                // This curve is not iTween's spring formula, so in-between values differ from the
                // plug-in's. Both give 0 at the start and 1 at the end.
                return 1f - Mathf.Cos(t * Mathf.PI * 3.5f) * Mathf.Pow(1f - t, 2.2f);
            default: return t;
        }
    }

    static float Bounce(float t)
    {
        const float n = 7.5625f, d = 2.75f;
        if (t < 1f / d) return n * t * t;
        if (t < 2f / d) { t -= 1.5f / d; return n * t * t + 0.75f; }
        if (t < 2.5f / d) { t -= 2.25f / d; return n * t * t + 0.9375f; }
        t -= 2.625f / d; return n * t * t + 0.984375f;
    }
}
