// Stand-in for the iTween tweening library: MoveTo, ScaleTo, ScaleFrom and FadeTo run as a
// component on their object over game time. A new tween of a kind replaces the running one.
using System;
using System.Collections;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class iTween : MonoBehaviour
{
    public enum EaseType { linear, easeOutBack, easeInCubic, easeOutElastic }

    string kind;
    Hashtable args;
    Vector3 from, to;
    float fromAlpha, toAlpha, elapsed, delay, duration;
    EaseType ease;
    bool begun;

    public static Hashtable Hash(params object[] args)
    {
        var h = new Hashtable(StringComparer.OrdinalIgnoreCase);
        for (int i = 0; i + 1 < args.Length; i += 2) h[args[i]] = args[i + 1];
        return h;
    }

    public static void MoveTo(GameObject target, Hashtable args) { Launch(target, "move", args); }
    public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, "scale", args); }
    public static void FadeTo(GameObject target, Hashtable args) { Launch(target, "fade", args); }
    public static void ScaleFrom(GameObject target, Hashtable args)
    {
        var original = target.transform.localScale;
        target.transform.localScale = Axes(args, original);
        Launch(target, "scale", args).to = original;
    }

    static iTween Launch(GameObject target, string kind, Hashtable args)
    {
        foreach (var old in target.GetComponents<iTween>().Where(t => t.kind == kind)) DestroyImmediate(old);
        var t = target.AddComponent<iTween>();
        t.kind = kind;
        t.args = args;
        t.delay = Number(args, "delay", 0);
        t.duration = Number(args, "time", 1);
        t.toAlpha = Number(args, args.ContainsKey("alpha") ? "alpha" : "a", 0);
        Enum.TryParse("" + args["easetype"], true, out t.ease);
        t.to = Axes(args, kind == "move" ? target.transform.position : target.transform.localScale);
        return t;
    }

    static float Number(Hashtable args, string key, float value) { return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : value; }
    static Vector3 Axes(Hashtable args, Vector3 v) { return new Vector3(Number(args, "x", v.x), Number(args, "y", v.y), Number(args, "z", v.z)); }

    float Alpha
    {
        get { var g = GetComponentInChildren<Graphic>(); var r = GetComponentInChildren<Renderer>(); return g != null ? g.color.a : r != null ? r.material.color.a : 1; }
        set
        {
            foreach (var g in GetComponentsInChildren<Graphic>()) g.color.a = value;
            foreach (var r in GetComponentsInChildren<Renderer>()) r.material.color.a = value;
        }
    }

    void Update()
    {
        // Always counts game time: iTween's ignoretimescale argument is never read here, so a
        // tween stalls while Time.timeScale is 0.
        elapsed += Time.deltaTime;
        if (elapsed < delay) return;
        if (!begun)
        {
            begun = true;
            from = kind == "move" ? transform.position : transform.localScale;
            fromAlpha = Alpha;
        }
        float t = duration <= 0 ? 1 : Mathf.Clamp01((elapsed - delay) / duration), e = t;
        if (ease == EaseType.easeOutBack) { float s = 1.70158f, u = t - 1; e = u * u * ((s + 1) * u + s) + 1; }
        else if (ease == EaseType.easeInCubic) e = t * t * t;
        else if (ease == EaseType.easeOutElastic && t < 1) e = (float)Math.Pow(2, -10 * t) * Mathf.Sin((t * 10 - 0.75f) * 2 * Mathf.PI / 3) + 1;
        if (kind == "move") transform.position = Vector3.LerpUnclamped(from, to, e);
        else if (kind == "scale") transform.localScale = Vector3.LerpUnclamped(from, to, e);
        else Alpha = fromAlpha + (toAlpha - fromAlpha) * e;
        // Ends without invoking an oncomplete callback, which iTween would call.
        if (t >= 1) Destroy(this);
    }
}
