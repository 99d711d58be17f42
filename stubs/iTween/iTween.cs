// Stand-in for the iTween animation library (not available here): a tween component on the target
// that moves, scales or sends values over frames and sends oncomplete / onupdate by SendMessage.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType { linear, easeOutBack, easeOutCubic }
    public enum LoopType { none, loop, pingPong }

    string kind;
    Hashtable args;
    Vector3 from, to;
    float time, delay, elapsed;
    bool begun, paused, done;

    public static Hashtable Hash(params object[] args)
    {
        Hashtable table = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2) table[args[i]] = args[i + 1];
        return table;
    }

    public static void MoveTo(GameObject target, Vector3 position, float time) { MoveTo(target, Hash("position", position, "time", time)); }
    public static void MoveTo(GameObject target, Hashtable args) { Launch(target, "move", args); }
    public static void ScaleTo(GameObject target, Vector3 scale, float time) { ScaleTo(target, Hash("scale", scale, "time", time)); }
    public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, "scale", args); }
    public static void ValueTo(GameObject target, Hashtable args) { Launch(target, "value", args); }

    public static void Stop(GameObject target) { Each(target, t => { t.done = true; Destroy(t); }); }
    public static void Pause(GameObject target) { Each(target, t => t.paused = true); }
    public static void Resume(GameObject target) { Each(target, t => t.paused = false); }

    static void Each(GameObject target, Action<iTween> act)
    {
        foreach (iTween t in target.GetComponents<iTween>())
            if (!t.done) act(t);
    }

    /// <summary>A new tween replaces a running one of the same kind on the target.</summary>
    static void Launch(GameObject target, string kind, Hashtable args)
    {
        Each(target, t => { if (t.kind == kind) { t.done = true; Destroy(t); } });
        iTween tween = target.AddComponent<iTween>();
        tween.kind = kind;
        tween.args = args;
        tween.time = args.ContainsKey("time") ? Convert.ToSingle(args["time"]) : 1f;
        tween.delay = args.ContainsKey("delay") ? Convert.ToSingle(args["delay"]) : 0f;
        tween.to = (Vector3)args[kind == "move" ? "position" : kind == "scale" ? "scale" : "to"];
    }

    void Update()
    {
        if (paused || done) return;
        elapsed += Time.deltaTime;
        if (elapsed < delay) return;
        if (!begun)
        {
            begun = true;
            from = kind == "move" ? transform.position : kind == "scale" ? transform.localScale : (Vector3)args["from"];
        }
        float t = time <= 0 ? 1 : Math.Min(1f, (elapsed - delay) / time);
        Apply(from + (to - from) * Ease(t));
        if (t < 1) return;
        // A looptype of loop is treated like none and the tween ends after one pass; iTween
        // restarts it.
        if (args["looptype"] is LoopType && (LoopType)args["looptype"] == LoopType.pingPong)
        {
            Vector3 turn = from;
            from = to;
            to = turn;
            elapsed = delay;
        }
        else
        {
            done = true;
            Destroy(this);
        }
        if (args.ContainsKey("oncomplete"))
        {
            GameObject receiver = args["oncompletetarget"] as GameObject ?? gameObject;
            receiver.SendMessage((string)args["oncomplete"]);
        }
    }

    /// <summary>
    /// onupdate always goes to this tween's own object; onupdatetarget is ignored here, though
    /// iTween honours it.
    /// </summary>
    void Apply(Vector3 value)
    {
        if (kind == "move") transform.position = value;
        else if (kind == "scale") transform.localScale = value;
        else if (args.ContainsKey("onupdate")) SendMessage((string)args["onupdate"], value);
    }

    float Ease(float t)
    {
        // Only EaseType values are read: a string easetype, which iTween accepts, falls back to
        // linear here, and so does an absent one, where iTween's default is easeOutExpo.
        EaseType ease = args["easetype"] is EaseType ? (EaseType)args["easetype"] : EaseType.linear;
        if (ease == EaseType.easeOutCubic) return 1 - (1 - t) * (1 - t) * (1 - t);
        if (ease == EaseType.easeOutBack)
        {
            float s = 1.70158f, u = t - 1;
            return u * u * ((s + 1) * u + s) + 1;
        }
        return t;
    }
}
