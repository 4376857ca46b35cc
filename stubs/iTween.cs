// Stands in for iTween, the asset-store tween library, which no registry serves. Written from its
// callers in Mainmenu.Start: MoveTo and ScaleAdd, run in the frame loop with linear easing.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType { easeInQuad }
    public enum LoopType { pingPong }

    Vector3 from, to;
    float delay, time, elapsed;
    bool scale, pingPong;

    /// <summary>Pairs of name and value; names are matched without regard to case.</summary>
    public static Hashtable Hash(params object[] args)
    {
        var hash = new Hashtable(StringComparer.OrdinalIgnoreCase);
        for (int i = 0; i < args.Length - 1; i += 2) hash[args[i]] = args[i + 1];
        return hash;
    }

    public static void MoveTo(GameObject target, Hashtable args)
    {
        var p = target.transform.position;
        Launch(target, args, false, p, new Vector3(Get(args, "x", p.x), Get(args, "y", p.y), Get(args, "z", p.z)));
    }

    public static void ScaleAdd(GameObject target, Hashtable args)
    {
        var s = target.transform.localScale;
        Launch(target, args, true, s, s + new Vector3(Get(args, "x", 0), Get(args, "y", 0), Get(args, "z", 0)));
    }

    static float Get(Hashtable args, string key, float otherwise) => args.ContainsKey(key) ? Convert.ToSingle(args[key]) : otherwise;

    static void Launch(GameObject target, Hashtable args, bool scale, Vector3 from, Vector3 to)
    {
        var tween = target.AddComponent<iTween>();
        tween.scale = scale;
        tween.from = from;
        tween.to = to;
        tween.delay = Get(args, "delay", 0);
        tween.time = Get(args, "time", 1);
        tween.pingPong = Equals(args["loopType"], LoopType.pingPong);
    }

    void Update()
    {
        elapsed += Time.deltaTime;
        float t = Math.Max(0, elapsed - delay) / time;
        t = pingPong ? (t % 2 > 1 ? 2 - t % 2 : t % 2) : Math.Min(t, 1);
        var value = from + (to - from) * t;
        if (scale) transform.localScale = value;
        else transform.position = value;
    }
}
