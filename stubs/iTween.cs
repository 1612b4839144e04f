// Small replacement for the iTween animation library (not its code), written from its callers: a
// tween is a component on its target that moves, rotates, passes a value by name ("onupdate") or
// shakes and settles back, over "time" seconds on the engine's frames. A new tween of the same
// kind replaces the running one.
using System;
using System.Collections;
using UnityEngine;
using Random = UnityEngine.Random;

public class iTween : MonoBehaviour
{
    string kind;
    Hashtable args;
    bool local;
    float time, passed;
    Vector3 from, to;

    public static Hashtable Hash(params object[] args)
    {
        Hashtable table = new Hashtable();
        // An odd number of arguments throws here, while iTween logs an error and returns null.
        for (int i = 0; i < args.Length; i += 2) table[args[i]] = args[i + 1];
        return table;
    }

    public static void MoveTo(GameObject target, Hashtable args) { Launch(target, "move", args); }
    public static void RotateTo(GameObject target, Hashtable args) { Launch(target, "rotate", args); }
    public static void ValueTo(GameObject target, Hashtable args) { Launch(target, "value", args); }
    public static void ShakePosition(GameObject target, Vector3 amount, float time) { Launch(target, "shakePosition", Hash("amount", amount, "time", time)); }
    public static void ShakeRotation(GameObject target, Vector3 amount, float time) { Launch(target, "shakeRotation", Hash("amount", amount, "time", time)); }

    static void Launch(GameObject target, string kind, Hashtable args)
    {
        foreach (iTween running in target.GetComponents<iTween>())
            if (running.kind == kind) Destroy(running);
        iTween tween = target.AddComponent<iTween>();
        tween.kind = kind;
        tween.args = args;
        // A missing "time" converts to 0 here, so the tween ends on its first frame, while iTween
        // falls back to one second.
        tween.time = Convert.ToSingle(args["time"]);
        tween.local = args.ContainsKey("islocal") && (bool)args["islocal"];
    }

    void Start()
    {
        switch (kind)
        {
            case "move":
                from = local ? transform.localPosition : transform.position;
                to = (Vector3)args["position"];
                break;
            case "rotate":
                from = (local ? transform.localRotation : transform.rotation).eulerAngles;
                to = (Vector3)args["rotation"];
                to = new Vector3(Nearest(from.x, to.x), Nearest(from.y, to.y), Nearest(from.z, to.z));
                break;
            case "value":
                from = new Vector3(Convert.ToSingle(args["from"]), 0, 0);
                to = new Vector3(Convert.ToSingle(args["to"]), 0, 0);
                break;
            default:
                from = kind == "shakePosition" ? transform.localPosition : transform.localRotation.eulerAngles;
                to = (Vector3)args["amount"];
                break;
        }
    }

    static float Nearest(float from, float to) { return from + (((to - from) % 360 + 540) % 360 - 180); }

    void Update()
    {
        passed += Time.deltaTime;
        // Progress here is linear and any "easetype" argument is ignored, while iTween eases with
        // easeOutExpo by default.
        float ratio = time <= 0 ? 1 : Mathf.Clamp01(passed / time);
        Vector3 now = Vector3.Lerp(from, to, ratio);
        if (kind.StartsWith("shake"))
            now = ratio < 1 ? from + Vector3.Scale(to, new Vector3(Random.Range(-1f, 1f), Random.Range(-1f, 1f), Random.Range(-1f, 1f))) * (1 - ratio) : from;
        if (kind == "value") gameObject.SendMessage((string)args["onupdate"], now.x);
        else if (kind == "move" && !local) transform.position = now;
        else if (kind == "move" || kind == "shakePosition") transform.localPosition = now;
        else if (local || kind == "shakeRotation") transform.localRotation = Quaternion.Euler(now);
        else transform.rotation = Quaternion.Euler(now);
        if (ratio >= 1) Destroy(this);
    }
}
