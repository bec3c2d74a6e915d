// Stand-in for the iTween library: MoveTo, RotateTo and ScaleTo tweens driven by the engine's frames, with eases, loops and oncomplete messages.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class iTween
{
    public enum EaseType { easeOutExpo, linear, spring, easeOutQuad, easeOutSine, easeInOutSine, easeOutBounce, easeOutBack, easeInOutBack, easeOutElastic, easeInOutElastic }

    public enum LoopType { none, loop, pingPong }

    enum Kind { Move, Rotate, Scale }

    static readonly List<iTween> tweens = new List<iTween>();

    static iTween() { Engine.Tick += TickAll; }

    readonly GameObject target;
    readonly Kind kind;
    readonly Hashtable args;
    readonly bool local;
    readonly float delay;
    readonly EaseType ease;
    readonly LoopType loop;
    float time;
    float elapsed;
    float run;
    bool started, paused, backwards;
    Vector3 from, to;

    iTween(GameObject target, Kind kind, Hashtable args)
    {
        this.target = target;
        this.kind = kind;
        this.args = args;
        local = args.ContainsKey("islocal") && (bool)args["islocal"];
        delay = Number(args, "delay", 0f);
        time = Number(args, "time", 1f);
        ease = args.ContainsKey("easetype") ? (EaseType)args["easetype"] : EaseType.easeOutExpo;
        loop = args.ContainsKey("looptype") ? (LoopType)args["looptype"] : LoopType.none;
    }

    /// <summary>Keys are matched whatever their case.</summary>
    public static Hashtable Hash(params object[] args)
    {
        Hashtable hash = new Hashtable(StringComparer.OrdinalIgnoreCase);
        for (int i = 0; i + 1 < args.Length; i += 2) hash[(string)args[i]] = args[i + 1];
        return hash;
    }

    public static void MoveTo(GameObject target, Hashtable args) { Launch(target, Kind.Move, args); }

    public static void RotateTo(GameObject target, Hashtable args) { Launch(target, Kind.Rotate, args); }

    public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, Kind.Scale, args); }

    /// <summary>Drops every tween of the object, without its oncomplete.</summary>
    public static void Stop(GameObject target) { tweens.RemoveAll(t => t.target == target); }

    public static void Pause(GameObject target) { foreach (iTween t in tweens) if (t.target == target) t.paused = true; }

    public static void Resume(GameObject target) { foreach (iTween t in tweens) if (t.target == target) t.paused = false; }

    static void Launch(GameObject target, Kind kind, Hashtable args)
    {
        if (target == null) throw new NullReferenceException("iTween needs a target object");
        Hashtable keys = new Hashtable(StringComparer.OrdinalIgnoreCase);
        foreach (DictionaryEntry e in args) keys[e.Key] = e.Value;
        tweens.RemoveAll(t => t.target == target && t.kind == kind);
        tweens.Add(new iTween(target, kind, keys));
    }

    static float Number(Hashtable args, string key, float fallback)
    {
        return args.ContainsKey(key) ? Convert.ToSingle(args[key], System.Globalization.CultureInfo.InvariantCulture) : fallback;
    }

    static void TickAll()
    {
        foreach (iTween t in tweens.ToArray())
        {
            if (t.target == null) { tweens.Remove(t); continue; }
            if (!tweens.Contains(t) || t.paused || !t.target.activeInHierarchy) continue;
            t.Tick(Time.deltaTime);
        }
    }

    Vector3 Current
    {
        get
        {
            Transform tr = target.transform;
            switch (kind)
            {
                case Kind.Move: return local ? tr.localPosition : tr.position;
                case Kind.Rotate: return local ? tr.localEulerAngles : tr.eulerAngles;
                default: return tr.localScale;
            }
        }
        set
        {
            Transform tr = target.transform;
            switch (kind)
            {
                case Kind.Move: if (local) tr.localPosition = value; else tr.position = value; break;
                case Kind.Rotate: if (local) tr.localEulerAngles = value; else tr.eulerAngles = value; break;
                default: tr.localScale = value; break;
            }
        }
    }

    void Begin()
    {
        started = true;
        from = Current;
        to = from;
        object whole = kind == Kind.Move ? args["position"] : kind == Kind.Rotate ? args["rotation"] : args["scale"];
        if (whole is Vector3 v) to = v;
        else if (whole is Transform tr) to = kind == Kind.Move ? tr.position : kind == Kind.Rotate ? tr.eulerAngles : tr.localScale;
        if (args.ContainsKey("x")) to.x = Number(args, "x", 0f);
        if (args.ContainsKey("y")) to.y = Number(args, "y", 0f);
        if (args.ContainsKey("z")) to.z = Number(args, "z", 0f);
        if (args.ContainsKey("speed"))
        {
            float speed = Number(args, "speed", 1f);
            time = speed > 0f ? Vector3.Distance(from, to) / speed : 0f;
        }
    }

    void Tick(float dt)
    {
        elapsed += dt;
        if (elapsed < delay) return;
        if (!started)
        {
            Begin();
            run = elapsed - delay;
        }
        else run += dt;
        float p = time <= 0f ? 1f : Mathf.Clamp01(run / time);
        Vector3 a = backwards ? to : from, b = backwards ? from : to;
        float e = Ease(ease, p);
        // Rotations are eased straight between Euler angles, so going from 350 to 10 degrees turns
        // the object back 340 degrees, whereas iTween's RotateTo takes the shorter 20-degree way.
        Current = a + (b - a) * e;
        if (p < 1f) return;
        switch (loop)
        {
            case LoopType.loop:
                run = 0f;
                Current = from;
                break;
            case LoopType.pingPong:
                run = 0f;
                backwards = !backwards;
                break;
            // Only a tween without a loop sends oncomplete here; iTween itself also sends it at
            // the end of each loop or pingPong pass.
            default:
                tweens.Remove(this);
                Complete();
                break;
        }
    }

    void Complete()
    {
        string message = args["oncomplete"] as string;
        if (string.IsNullOrEmpty(message)) return;
        GameObject receiver = args["oncompletetarget"] as GameObject ?? target;
        if (receiver == null) return;
        if (args.ContainsKey("oncompleteparams")) receiver.SendMessage(message, args["oncompleteparams"]);
        else receiver.SendMessage(message);
    }

    /// <summary>The share of the way covered at p (0 to 1) for each ease.</summary>
    internal static float Ease(EaseType type, float p)
    {
        double t = p;
        switch (type)
        {
            case EaseType.easeOutExpo: return t >= 1 ? 1f : (float)(1 - Math.Pow(2, -10 * t));
            case EaseType.easeOutQuad: return (float)(1 - (1 - t) * (1 - t));
            case EaseType.easeOutSine: return (float)Math.Sin(t * Math.PI / 2);
            case EaseType.easeInOutSine: return (float)(-(Math.Cos(Math.PI * t) - 1) / 2);
            case EaseType.easeOutBounce: return (float)Bounce(t);
            case EaseType.easeOutBack:
                {
                    const double s = 1.70158;
                    return (float)(1 + (s + 1) * Math.Pow(t - 1, 3) + s * Math.Pow(t - 1, 2));
                }
            case EaseType.easeInOutBack:
                {
                    const double s = 1.70158 * 1.525;
                    return (float)(t < 0.5
                        ? Math.Pow(2 * t, 2) * ((s + 1) * 2 * t - s) / 2
                        : (Math.Pow(2 * t - 2, 2) * ((s + 1) * (2 * t - 2) + s) + 2) / 2);
                }
            case EaseType.easeOutElastic:
                if (t <= 0 || t >= 1) return (float)t;
                return (float)(Math.Pow(2, -10 * t) * Math.Sin((t * 10 - 0.75) * (2 * Math.PI / 3)) + 1);
            case EaseType.easeInOutElastic:
                {
                    if (t <= 0 || t >= 1) return (float)t;
                    double c = 2 * Math.PI / 4.5;
                    return (float)(t < 0.5
                        ? -(Math.Pow(2, 20 * t - 10) * Math.Sin((20 * t - 11.125) * c)) / 2
                        : Math.Pow(2, -20 * t + 10) * Math.Sin((20 * t - 11.125) * c) / 2 + 1);
                }
            case EaseType.spring:
                // A damped swing that overshoots the end and settles on it.
                return (float)(1 - Math.Cos(t * Math.PI * 2.5) * Math.Exp(-5 * t) * (1 - t));
            default: return (float)t;
        }
    }

    static double Bounce(double t)
    {
        const double n = 7.5625, d = 2.75;
        if (t < 1 / d) return n * t * t;
        if (t < 2 / d) { t -= 1.5 / d; return n * t * t + 0.75; }
        if (t < 2.5 / d) { t -= 2.25 / d; return n * t * t + 0.9375; }
        t -= 2.625 / d;
        return n * t * t + 0.984375;
    }
}
