// Stand-in for the iTween tweening plug-in: MoveBy and RotateBy with the keys the samples pass
// (x, y, z, easeType, loopType, delay, time); written for this project, not iTween's code.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    bool rotate, begun;
    Vector3 amount, startPosition;
    Quaternion startRotation;
    float delay, time, elapsed;
    string easeType, loopType;

    public static Hashtable Hash(params object[] args)
    {
        var hash = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2) hash[args[i]] = args[i + 1];
        return hash;
    }

    /// <summary>Moves by x, y and z units.</summary>
    public static void MoveBy(GameObject target, Hashtable args)
    {
        Launch(target, args, false);
    }

    /// <summary>Turns by x, y and z fractions of a full turn, about the object's own axes.</summary>
    public static void RotateBy(GameObject target, Hashtable args)
    {
        Launch(target, args, true);
    }

    static void Launch(GameObject target, Hashtable args, bool rotate)
    {
        var tween = target.AddComponent<iTween>();
        tween.rotate = rotate;
        tween.amount = new Vector3(Number(args, "x", 0), Number(args, "y", 0), Number(args, "z", 0));
        tween.delay = Number(args, "delay", 0);
        tween.time = Number(args, "time", 1);
        tween.easeType = args["easeType"] as string ?? "linear";
        tween.loopType = args["loopType"] as string ?? "none";
    }

    static float Number(Hashtable args, string key, float absent)
    {
        return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : absent;
    }

    /// <summary>A loop starts each run again from the start; a pingPong runs there and back.</summary>
    void Update()
    {
        elapsed += Time.deltaTime;
        if (elapsed < delay) return;
        if (!begun)
        {
            begun = true;
            startPosition = transform.position;
            startRotation = transform.rotation;
        }
        float run = (elapsed - delay) / time;
        if (loopType == "none" && run >= 1)
        {
            Apply(1);
            Destroy(this);
            return;
        }
        int cycle = (int)Math.Floor(run);
        float progress = run - cycle;
        if (loopType == "pingPong" && cycle % 2 == 1) progress = 1 - progress;
        Apply(Ease(progress));
    }

    float Ease(float p)
    {
        if (easeType != "easeInOutExpo" || p <= 0 || p >= 1) return p;
        return p < 0.5f ? (float)Math.Pow(2, 20 * p - 10) / 2 : 1 - (float)Math.Pow(2, 10 - 20 * p) / 2;
    }

    void Apply(float share)
    {
        if (rotate)
            transform.rotation = startRotation * Quaternion.Euler(amount.x * 360 * share, amount.y * 360 * share, amount.z * 360 * share);
        else
            transform.position = startPosition + amount * share;
    }
}
