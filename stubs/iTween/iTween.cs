// Stand-in for iTween (the tweening plug-in): the calls the game's scripts make, run on the engine's simulated frames.
using System;
using System.Collections;
using UnityEngine;
using Random = UnityEngine.Random;

/// <summary>
/// One running tween: a component on the object it changes, stepped by the engine's Update, removed when it
/// ends (or by Stop/StopByName) and gone with its object. The static calls start tweens; Hash builds their
/// arguments ("time", "delay", "easetype", "looptype", "islocal", "space", "name", "onupdate", "oncomplete",
/// and the value keys "position", "rotation", "scale", "amount", "from"/"to").
/// </summary>
public class iTween : MonoBehaviour
{
    public enum EaseType { linear, easeInSine, easeInOutSine, easeOutBack }
    public enum LoopType { none, loop, pingPong }

    /// <summary>The picture the camera fade would draw; the stand-in draws nothing, the fade is an alpha.</summary>
    public static Texture2D _cameraTexture;
    static GameObject cameraFade;
    static int made;

    enum Prop { Position, Rotation, Scale, Value, Audio, Fade }
    enum Mode { To, From, Add, By, Shake }

    Prop prop;
    Mode mode;
    bool local, begun, reverse;
    int seq;
    float time, delay, clock;
    EaseType? ease;
    LoopType loop;
    string tweenName, onupdate, oncomplete;
    Vector3 arg, from, to;
    Color fromColor, toColor;

    public static Hashtable Hash(params object[] args)
    {
        Hashtable h = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2) h[args[i]] = args[i + 1];
        return h;
    }

    public static void MoveTo(GameObject target, Vector3 position, float time) { MoveTo(target, Hash("position", position, "time", time)); }
    public static void MoveTo(GameObject target, Hashtable args) { Launch(target, args, Prop.Position, Mode.To, "position"); }
    public static void MoveFrom(GameObject target, Hashtable args) { Launch(target, args, Prop.Position, Mode.From, "position"); }
    public static void MoveAdd(GameObject target, Hashtable args) { Launch(target, args, Prop.Position, Mode.Add, "amount"); }
    public static void MoveBy(GameObject target, Hashtable args) { Launch(target, args, Prop.Position, Mode.By, "amount"); }
    public static void RotateTo(GameObject target, Hashtable args) { Launch(target, args, Prop.Rotation, Mode.To, "rotation"); }
    public static void RotateFrom(GameObject target, Hashtable args) { Launch(target, args, Prop.Rotation, Mode.From, "rotation"); }
    public static void RotateAdd(GameObject target, Hashtable args) { Launch(target, args, Prop.Rotation, Mode.Add, "amount"); }
    /// <summary>"amount" is in whole turns (each axis times 360 degrees).</summary>
    public static void RotateBy(GameObject target, Hashtable args) { Launch(target, args, Prop.Rotation, Mode.By, "amount"); }
    public static void ScaleTo(GameObject target, Vector3 scale, float time) { ScaleTo(target, Hash("scale", scale, "time", time)); }
    public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, args, Prop.Scale, Mode.To, "scale"); }
    public static void ScaleFrom(GameObject target, Hashtable args) { Launch(target, args, Prop.Scale, Mode.From, "scale"); }
    public static void ScaleAdd(GameObject target, Hashtable args) { Launch(target, args, Prop.Scale, Mode.Add, "amount"); }
    /// <summary>"amount" multiplies the scale, axis by axis.</summary>
    public static void ScaleBy(GameObject target, Hashtable args) { Launch(target, args, Prop.Scale, Mode.By, "amount"); }
    public static void ShakePosition(GameObject target, Vector3 amount, float time) { ShakePosition(target, Hash("amount", amount, "time", time)); }
    public static void ShakePosition(GameObject target, Hashtable args) { Launch(target, args, Prop.Position, Mode.Shake, "amount"); }
    public static void ShakeRotation(GameObject target, Vector3 amount, float time) { ShakeRotation(target, Hash("amount", amount, "time", time)); }
    public static void ShakeRotation(GameObject target, Hashtable args) { Launch(target, args, Prop.Rotation, Mode.Shake, "amount"); }
    public static void ShakeScale(GameObject target, Hashtable args) { Launch(target, args, Prop.Scale, Mode.Shake, "amount"); }

    /// <summary>Tweens a colour from "from" to "to", handing each frame's value to "onupdate"; changes nothing itself.</summary>
    public static void ValueTo(GameObject target, Hashtable args)
    {
        iTween t = Launch(target, args, Prop.Value, Mode.To, null);
        t.fromColor = (Color)args["from"];
        t.toColor = (Color)args["to"];
    }

    /// <summary>Tweens the volume and pitch of the target's AudioSource (nothing if it has none).</summary>
    public static void AudioTo(GameObject target, float volume, float pitch, float time)
    {
        if (target.GetComponent<AudioSource>() != null) Launch(target, Hash("time", time), Prop.Audio, Mode.To, null).arg = new Vector3(volume, pitch);
    }

    /// <summary>The full-screen fade: an object whose CanvasGroup alpha is how dark the screen is (0 clear). One at a time; a scene load removes it.</summary>
    public static GameObject CameraFadeAdd()
    {
        if (cameraFade == null)
        {
            cameraFade = new GameObject("iTween Camera Fade");
            cameraFade.AddComponent<CanvasGroup>().alpha = 0;
        }
        return cameraFade;
    }
    /// <summary>Fades to the alpha "amount"; without CameraFadeAdd first there is nothing to fade.</summary>
    public static void CameraFadeTo(float amount, float time) { Fade(amount, time, Mode.To); }
    /// <summary>Jumps to the alpha "amount" and fades back to the current one.</summary>
    public static void CameraFadeFrom(float amount, float time) { Fade(amount, time, Mode.From); }
    static void Fade(float amount, float time, Mode mode)
    {
        if (cameraFade != null) Launch(cameraFade, Hash("time", time), Prop.Fade, mode, null).arg = new Vector3(amount, 0);
    }

    public static void Stop(GameObject target) { foreach (iTween t in target.GetComponents<iTween>()) Destroy(t); }
    public static void StopByName(GameObject target, string name)
    {
        foreach (iTween t in target.GetComponents<iTween>()) if (t.tweenName == name) Destroy(t);
    }

    static iTween Launch(GameObject target, Hashtable h, Prop prop, Mode mode, string argKey)
    {
        iTween t = target.AddComponent<iTween>();
        t.prop = prop; t.mode = mode; t.seq = ++made;
        t.time = h["time"] != null ? Convert.ToSingle(h["time"]) : 1;
        t.delay = h["delay"] != null ? Convert.ToSingle(h["delay"]) : 0;
        t.ease = h["easetype"] as EaseType?;
        t.loop = h["looptype"] is LoopType l ? l : LoopType.none;
        // Add, By and rotation shakes work in a space (Self by default); the others take "islocal" (world by default).
        t.local = mode == Mode.Add || mode == Mode.By || prop == Prop.Rotation && mode == Mode.Shake
            ? !(h["space"] is Space s && s == Space.World) : h["islocal"] is bool b && b;
        t.tweenName = h["name"] as string;
        t.onupdate = h["onupdate"] as string;
        t.oncomplete = h["oncomplete"] as string;
        if (argKey != null) t.arg = (Vector3)h[argKey];
        return t;
    }

    void Update()
    {
        clock += Time.deltaTime;
        if (clock < delay - 1e-4f) return;
        if (!begun) Begin();
        float run = clock - delay;
        bool end = run >= time - 1e-4f;
        object value = Apply(end || time <= 0 ? 1 : run / time);
        if (onupdate != null) gameObject.SendMessage(onupdate, value);
        if (!end || !this) return;
        if (loop == LoopType.none) Destroy(this);
        else
        {
            clock = delay + Math.Max(0, run - time);
            if (loop == LoopType.pingPong) reverse = !reverse;
        }
        if (oncomplete != null) gameObject.SendMessage(oncomplete);
    }

    /// <summary>A new tween replaces the older ones on its object that change the same thing (colour values never clash).</summary>
    void Begin()
    {
        begun = true;
        if (prop != Prop.Value)
            foreach (iTween t in GetComponents<iTween>())
                if (t != this && t.seq < seq && t.prop == prop && (t.mode == Mode.Shake) == (mode == Mode.Shake)) Destroy(t);
        if (prop == Prop.Value) return;
        Vector3 now = Get();
        from = now; to = now;
        if (mode == Mode.To) to = arg;
        else if (mode == Mode.From) from = arg;
        else if (mode == Mode.Add) to = now + arg;
        else if (mode == Mode.By) to = prop == Prop.Scale ? Vector3.Scale(now, arg) : prop == Prop.Rotation ? now + arg * 360 : now + arg;
        if (prop == Prop.Rotation && (mode == Mode.To || mode == Mode.From))
            to = from + new Vector3(Turn(to.x - from.x), Turn(to.y - from.y), Turn(to.z - from.z));
    }

    static float Turn(float a) { a %= 360; return a > 180 ? a - 360 : a < -180 ? a + 360 : a; }

    /// <summary>Sets the value for the fraction f of this pass (a ping-pong leg runs backwards) and returns it.</summary>
    object Apply(float f)
    {
        float p = Eased(ease, reverse ? 1 - f : f);
        if (prop == Prop.Value) return p == 1 ? toColor : p == 0 ? fromColor : Color.Lerp(fromColor, toColor, p);
        Vector3 v = p == 1 ? to : p == 0 ? from : Vector3.Lerp(from, to, p);
        if (mode == Mode.Shake)
            v = f >= 1 ? from : from + Vector3.Scale(arg, new Vector3(Random.Range(-1f, 1f), Random.Range(-1f, 1f), Random.Range(-1f, 1f))) * (1 - f);
        Set(v);
        return v;
    }

    Vector3 Get()
    {
        switch (prop)
        {
            case Prop.Position: return local ? transform.localPosition : transform.position;
            case Prop.Rotation: return local ? transform.localEulerAngles : transform.eulerAngles;
            case Prop.Scale: return transform.localScale;
            case Prop.Audio: AudioSource a = GetComponent<AudioSource>(); return new Vector3(a.volume, a.pitch);
            default: return new Vector3(GetComponent<CanvasGroup>().alpha, 0);
        }
    }

    void Set(Vector3 v)
    {
        switch (prop)
        {
            case Prop.Position: if (local) transform.localPosition = v; else transform.position = v; break;
            case Prop.Rotation: if (local) transform.localEulerAngles = v; else transform.eulerAngles = v; break;
            case Prop.Scale: transform.localScale = v; break;
            case Prop.Audio: AudioSource a = GetComponent<AudioSource>(); a.volume = v.x; a.pitch = v.y; break;
            default: GetComponent<CanvasGroup>().alpha = v.x; break;
        }
    }

    /// <summary>The ease curves the game names; with no "easetype" the curve is iTween's default, easeOutExpo.</summary>
    static float Eased(EaseType? ease, float t)
    {
        if (t <= 0 || t >= 1) return t <= 0 ? 0 : 1;
        switch (ease)
        {
            case EaseType.linear: return t;
            case EaseType.easeInSine: return 1 - (float)Math.Cos(t * Math.PI / 2);
            case EaseType.easeInOutSine: return (1 - (float)Math.Cos(t * Math.PI)) / 2;
            case EaseType.easeOutBack: t -= 1; return t * t * (2.70158f * t + 1.70158f) + 1;
            default: return 1 - (float)Math.Pow(2, -10 * t);
        }
    }
}
