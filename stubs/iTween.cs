// Stand-in for iTween, the tweening library: a small working replacement with only the calls that
// src/ makes. A tween is a behaviour on the object it moves, fades or scales, run on game time.
using System;
using System.Collections;
using System.Linq;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType { linear, easeInOutCubic, spring }

    string kind;
    Hashtable args;
    float delay, time, elapsed;
    EaseType ease;
    bool begun;
    Vector3 from, to;

    /// <summary>Pairs of key and value; keys are matched in any case.</summary>
    public static Hashtable Hash(params object[] args)
    {
        Hashtable hash = new Hashtable(StringComparer.OrdinalIgnoreCase);
        for (int i = 0; i + 1 < args.Length; i += 2) hash[args[i]] = args[i + 1];
        return hash;
    }

    /// <summary>Moves the position to "x" and "y"; one left out stays as it is.</summary>
    public static void MoveTo(GameObject target, Hashtable args) => Launch(target, "move", args);

    /// <summary>Takes the alpha of the object's GUITexture colour to "alpha".</summary>
    public static void FadeTo(GameObject target, Hashtable args) => Launch(target, "fade", args);

    /// <summary>Takes the scale to "x" and "y".</summary>
    public static void ScaleTo(GameObject target, Hashtable args) => Launch(target, "scale", args);

    /// <summary>A new tween replaces the one of the same kind that runs on the object.</summary>
    static void Launch(GameObject target, string kind, Hashtable args)
    {
        target.components.RemoveAll(c => c is iTween t && t.kind == kind);
        iTween tween = target.AddComponent<iTween>();
        tween.kind = kind;
        tween.args = args;
        tween.delay = tween.Number("delay", 0);
        tween.time = tween.Number("time", 1);
        Enum.TryParse(Convert.ToString(args["easetype"]), out tween.ease);
    }

    float Number(string key, float otherwise) => args.ContainsKey(key) ? Convert.ToSingle(args[key]) : otherwise;

    Vector3 Value
    {
        get => kind == "move" ? transform.position : kind == "scale" ? transform.localScale : new Vector3(GetComponent<GUITexture>().color.a, 0, 0);
        set
        {
            if (kind == "move") transform.position = value;
            else if (kind == "scale") transform.localScale = value;
            else GetComponent<GUITexture>().color.a = value.x;
        }
    }

    void Update()
    {
        elapsed += Time.deltaTime;
        if (elapsed < delay) return;
        if (!begun)
        {
            begun = true;
            from = Value;
            to = kind == "fade" ? new Vector3(Number("alpha", from.x), 0, 0) : new Vector3(Number("x", from.x), Number("y", from.y), from.z);
        }
        float p = time <= 0 ? 1 : Math.Min(1, (elapsed - delay) / time);
        Value = from + (to - from) * Ease(p);
        if (p < 1) return;
        gameObject.components.Remove(this);
        if (args["oncomplete"] is string method)
        {
            GameObject target = args["oncompletetarget"] as GameObject ?? gameObject;
            foreach (MonoBehaviour b in target.components.OfType<MonoBehaviour>().ToList()) b.Send(method);
        }
    }

    float Ease(float p)
    {
        switch (ease)
        {
            case EaseType.easeInOutCubic:
                return p < 0.5f ? 4 * p * p * p : 1 - (float)Math.Pow(2 - 2 * p, 3) / 2;
            case EaseType.spring:
                return 1 - (1 - p) * (1 - p) * (float)Math.Cos(p * Math.PI * 3);
            default:
                return p;
        }
    }
}
