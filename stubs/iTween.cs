// Stand-in for the iTween tweening package: a small working tweener with only the calls the game makes
// (Hash, MoveTo, MoveBy, RotateBy, LoopType). As iTween does, it runs as a component on the object it
// moves, one per kind of tween; a new tween of the same kind replaces the running one.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum LoopType { none, loop, pingPong }

    bool rotate, local;
    Vector3 from, to;
    float time, elapsed;
    string ease;
    LoopType loop;

    public static Hashtable Hash(params object[] args)
    {
        var hash = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2)
            hash[args[i]] = args[i + 1];
        return hash;
    }

    /// <summary>position, islocal, time (default 1), easeType.</summary>
    public static void MoveTo(GameObject target, Hashtable args)
    {
        bool local = args["islocal"] is bool b && b;
        Launch(target, false, local, local ? target.transform.localPosition : target.transform.position, (Vector3)args["position"], args);
    }

    /// <summary>x, y, z: the distance to move.</summary>
    public static void MoveBy(GameObject target, Hashtable args)
    {
        Launch(target, false, true, target.transform.localPosition, target.transform.localPosition + Amount(args), args);
    }

    /// <summary>x, y, z in whole turns: 0.5 is 180 degrees.</summary>
    public static void RotateBy(GameObject target, Hashtable args)
    {
        Launch(target, true, true, target.transform.localEulerAngles, target.transform.localEulerAngles + Amount(args) * 360f, args);
    }

    static Vector3 Amount(Hashtable args)
    {
        return new Vector3(Number(args, "x", 0), Number(args, "y", 0), Number(args, "z", 0));
    }

    static float Number(Hashtable args, string key, float defaultValue)
    {
        return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : defaultValue;
    }

    static void Launch(GameObject target, bool rotate, bool local, Vector3 from, Vector3 to, Hashtable args)
    {
        iTween tween = null;
        foreach (Component c in target.components)
            if (c is iTween t && t.rotate == rotate)
                tween = t;
        if (tween == null)
        {
            tween = target.AddComponent<iTween>();
            tween.rotate = rotate;
        }
        tween.enabled = true;
        tween.local = local;
        tween.from = from;
        tween.to = to;
        tween.elapsed = 0;
        tween.time = Number(args, "time", 1f);
        tween.ease = args.ContainsKey("easeType") ? args["easeType"].ToString() : "";
        tween.loop = args.ContainsKey("loopType") ? Enum.Parse<LoopType>(args["loopType"].ToString()) : LoopType.none;
    }

    void Update()
    {
        elapsed += Time.deltaTime;
        if (elapsed >= time)
        {
            if (loop == LoopType.none)
            {
                Apply(to);
                enabled = false;
                return;
            }
            elapsed -= time;
            if (loop == LoopType.pingPong)
            {
                Vector3 start = from;
                from = to;
                to = start;
            }
        }
        Apply(from + (to - from) * Ease(elapsed / time));
    }

    float Ease(float t)
    {
        switch (ease)
        {
            case "linear":
                return t;
            case "easeInOutExpo":
                return t < 0.5f ? (float)Math.Pow(2, 20 * t - 10) / 2 : 1 - (float)Math.Pow(2, 10 - 20 * t) / 2;
            default:
                return 1 - (float)Math.Pow(2, -10 * t);
        }
    }

    void Apply(Vector3 value)
    {
        if (rotate)
            transform.localEulerAngles = value;
        else if (local)
            transform.localPosition = value;
        else
            transform.position = value;
    }
}
