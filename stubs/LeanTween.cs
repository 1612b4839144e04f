// Small replacement for the LeanTween tweening library (not its code), written from its callers:
// tweens move, rotate and scale an object or pass a value along over time on the engine's frames,
// then call back.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Only these five values exist in this stub; LeanTween's own LeanTweenType has many more easings,
/// such as the bounce and elastic ones.
/// </summary>
public enum LeanTweenType { notUsed, linear, easeInQuad, easeOutQuad, easeInOutQuad }

public class LTDescr
{
    internal GameObject gameObject;
    internal Func<Vector3> begin;
    internal Action<Vector3> apply;
    internal Vector3 from, to;
    internal float time, delay, passed;
    bool begun, pingPong;
    LeanTweenType ease = LeanTweenType.linear;
    Action complete = delegate { };

    public LTDescr setEase(LeanTweenType easeType) { ease = easeType; return this; }
    public LTDescr setOnComplete(Action onComplete) { complete = onComplete; return this; }
    /// <summary>
    /// The callback always gets null here; LeanTween passes it the value set with
    /// setOnCompleteParam, which this stub lacks.
    /// </summary>
    public LTDescr setOnComplete(Action<object> onComplete) { complete = () => onComplete(null); return this; }
    public LTDescr setLoopPingPong() { pingPong = true; return this; }
    public LTDescr setDelay(float seconds) { delay = seconds; return this; }

    /// <summary>Moves the tween on by dt seconds; true once it has finished.</summary>
    internal bool Advance(float dt)
    {
        if (!gameObject) return true;
        if (delay > 0)
        {
            delay -= dt;
            if (delay > 0) return false;
            dt = -delay;
        }
        if (!begun && begin != null) from = begin();
        begun = true;
        passed += dt;
        float ratio = time <= 0 ? 1 : Mathf.Clamp01(passed / time);
        apply(from + (to - from) * Ease(ratio));
        if (ratio < 1) return false;
        if (pingPong)
        {
            Vector3 swap = from; from = to; to = swap;
            passed = 0;
            return false;
        }
        complete();
        return true;
    }

    float Ease(float t)
    {
        switch (ease)
        {
            case LeanTweenType.easeInQuad: return t * t;
            case LeanTweenType.easeOutQuad: return t * (2 - t);
            case LeanTweenType.easeInOutQuad: return t < 0.5f ? 2 * t * t : -1 + (4 - 2 * t) * t;
            default: return t;
        }
    }
}

public class LeanTween : MonoBehaviour
{
    static readonly List<LTDescr> tweens = new List<LTDescr>();
    static LeanTween runner;

    static LTDescr Add(GameObject gameObject, Func<Vector3> begin, Action<Vector3> apply, Vector3 to, float time)
    {
        if (!runner)
        {
            runner = new GameObject("LeanTween").AddComponent<LeanTween>();
            DontDestroyOnLoad(runner);
        }
        LTDescr tween = new LTDescr { gameObject = gameObject, begin = begin, apply = apply, to = to, time = time };
        tweens.Add(tween);
        return tween;
    }

    public static LTDescr moveLocal(GameObject gameObject, Vector3 to, float time)
    {
        return Add(gameObject, () => gameObject.transform.localPosition, v => gameObject.transform.localPosition = v, to, time);
    }

    public static LTDescr rotateLocal(GameObject gameObject, Vector3 to, float time)
    {
        return Add(gameObject, () => gameObject.transform.localRotation.eulerAngles, v => gameObject.transform.localRotation = Quaternion.Euler(v), to, time);
    }

    public static LTDescr scale(GameObject gameObject, Vector3 to, float time)
    {
        return Add(gameObject, () => gameObject.transform.localScale, v => gameObject.transform.localScale = v, to, time);
    }

    public static LTDescr value(GameObject gameObject, Action<float> callOnUpdate, float from, float to, float time)
    {
        LTDescr tween = Add(gameObject, null, v => callOnUpdate(v.x), new Vector3(to, 0, 0), time);
        tween.from = new Vector3(from, 0, 0);
        return tween;
    }

    public static void cancel(GameObject gameObject) { tweens.RemoveAll(t => t.gameObject == gameObject); }

    void Update()
    {
        foreach (LTDescr tween in tweens.ToList())
            if (tweens.Contains(tween) && tween.Advance(Time.deltaTime)) tweens.Remove(tween);
    }
}
