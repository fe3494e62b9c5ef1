// Stand-in for iTween, the tweening library that the scripts in src/ call, which can't be had here.
// Written from its callers: each tween is a behaviour on the object it moves, so it runs in the
// host's frames, pauses while its object is hidden and stops with it. It steps in LateUpdate, so a
// tween started in an Update runs in that frame. A call whose arguments all equal those of a running
// tween of its kind on the object is dropped and the running one goes on, so an Update can start a
// tween on every frame; a call that differs in any argument replaces the running one.
using System;
using System.Collections;
using System.Linq;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType
    {
        linear
    }

    public enum LoopType
    {
        pingPong
    }

    static readonly string[] Axes = { "x", "y", "z" };

    string kind;
    Hashtable args;
    readonly float[] from = new float[3];
    readonly float[] to = new float[3];
    float duration;
    double elapsed;
    bool stopped;

    /// <summary>
    /// Pairs of key and value; keys are read in any case.
    /// </summary>
    public static Hashtable Hash(params object[] args)
    {
        Hashtable hash = new Hashtable();
        for (int i = 0; i < args.Length; i += 2)
        {
            hash[((string)args[i]).ToLowerInvariant()] = args[i + 1];
        }
        return hash;
    }

    /// <summary>
    /// Moves the world position on the axes that args names.
    /// </summary>
    public static void MoveTo(GameObject target, Hashtable args)
    {
        Launch(target, args, "MoveTo");
    }

    /// <summary>
    /// Turns the angles that args names, in degrees.
    /// </summary>
    public static void RotateTo(GameObject target, Hashtable args)
    {
        Launch(target, args, "RotateTo");
    }

    public static void ScaleTo(GameObject target, Hashtable args)
    {
        Launch(target, args, "ScaleTo");
    }

    /// <summary>
    /// Multiplies the local scale by the factors that args names.
    /// </summary>
    public static void ScaleBy(GameObject target, Hashtable args)
    {
        Launch(target, args, "ScaleBy");
    }

    /// <summary>
    /// Ends the object's running tweens of one kind, such as "MoveTo".
    /// </summary>
    public static void Stop(GameObject target, string type)
    {
        foreach (Component component in target.components)
        {
            if (component is iTween tween && tween.kind == type && !tween.stopped)
            {
                tween.stopped = true;
                Destroy(tween);
            }
        }
    }

    static void Launch(GameObject target, Hashtable args, string kind)
    {
        if (target.components.OfType<iTween>().Any(t => t.kind == kind && !t.stopped && t.args.Count == args.Count
                && args.Keys.Cast<object>().All(key => Equals(t.args[key], args[key]))))
        {
            return;
        }
        Stop(target, kind);
        iTween tween = target.AddComponent<iTween>();
        tween.kind = kind;
        tween.args = args;
        tween.duration = Convert.ToSingle(args["time"]);
        float[] now = tween.Read();
        for (int i = 0; i < 3; i++)
        {
            tween.from[i] = now[i];
            if (args.ContainsKey(Axes[i]))
            {
                float value = Convert.ToSingle(args[Axes[i]]);
                tween.to[i] = kind == "ScaleBy" ? now[i] * value : value;
            }
        }
    }

    void LateUpdate()
    {
        if (stopped)
        {
            return;
        }
        elapsed += Host.Step;
        double t = duration > 0 ? elapsed / duration : 1;
        bool loops = args["looptype"] is LoopType loop && loop == LoopType.pingPong;
        if (loops)
        {
            t %= 2;
            t = t > 1 ? 2 - t : t;
        }
        else
        {
            t = t > 1 - 1e-4 ? 1 : t;
        }
        float[] now = Read();
        for (int i = 0; i < 3; i++)
        {
            if (args.ContainsKey(Axes[i]))
            {
                now[i] = from[i] * (1 - (float)t) + to[i] * (float)t;
            }
        }
        Write(now);
        if (!loops && t == 1)
        {
            stopped = true;
            Destroy(this);
            if (args.ContainsKey("oncomplete"))
            {
                GameObject target = args["oncompletetarget"] as GameObject ?? gameObject;
                target.SendMessage((string)args["oncomplete"]);
            }
        }
    }

    float[] Read()
    {
        Vector3 value = kind == "MoveTo" ? transform.position : kind == "RotateTo" ? transform.localRotation.eulerAngles : transform.localScale;
        return new[] { value.x, value.y, value.z };
    }

    void Write(float[] value)
    {
        Vector3 vector = new Vector3(value[0], value[1], value[2]);
        if (kind == "MoveTo")
        {
            transform.position = vector;
        }
        else if (kind == "RotateTo")
        {
            transform.localRotation = Quaternion.Euler(vector.x, vector.y, vector.z);
        }
        else
        {
            transform.localScale = vector;
        }
    }
}
