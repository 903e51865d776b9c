// Small working replacement for the iTween plug-in: Hash, ValueTo and MoveTo (linear, on scaled
// time, in the engine stand-in's frames) and iTweenPath. A running tween is a component on its
// object, removed when it ends.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class iTween : MonoBehaviour
{
    Hashtable args;
    Vector3[] points;
    float elapsed;
    bool done;

    public static Hashtable Hash(params object[] args)
    {
        Hashtable hash = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2) hash[args[i]] = args[i + 1];
        return hash;
    }

    /// <summary>Sends the "onupdate" method the value from "from" to "to" each frame over "time" seconds.</summary>
    public static void ValueTo(GameObject target, Hashtable args)
    {
        target.AddComponent<iTween>().args = args;
    }

    /// <summary>Moves the object from where it is through the "path" points over "time" seconds, then sends "oncomplete".</summary>
    public static void MoveTo(GameObject target, Hashtable args)
    {
        if (!(args["path"] is Vector3[] path)) return;
        iTween tween = target.AddComponent<iTween>();
        tween.args = args;
        tween.points = new[] { target.transform.position }.Concat(path).ToArray();
    }

    float Seconds { get { return args.ContainsKey("time") ? Convert.ToSingle(args["time"]) : 1f; } }

    void Update()
    {
        if (done) return;
        elapsed += Time.deltaTime;
        float k = Seconds > 0 ? Math.Min(1f, elapsed / Seconds) : 1f;
        if (points != null)
        {
            transform.position = PointAt(k);
        }
        else
        {
            float from = Convert.ToSingle(args["from"]), to = Convert.ToSingle(args["to"]);
            gameObject.SendMessage((string)args["onupdate"], from + (to - from) * k);
        }
        if (k < 1f) return;
        done = true;
        Destroy(this);
        if (args["oncomplete"] is string complete) gameObject.SendMessage(complete);
    }

    Vector3 PointAt(float k)
    {
        float total = 0;
        for (int i = 1; i < points.Length; i++) total += (points[i] - points[i - 1]).magnitude;
        float left = k * total;
        for (int i = 1; i < points.Length; i++)
        {
            float len = (points[i] - points[i - 1]).magnitude;
            if (left <= len && len > 0) return points[i - 1] + (points[i] - points[i - 1]) * (left / len);
            left -= len;
        }
        return points[points.Length - 1];
    }
}

/// <summary>A named path of nodes, registered while enabled.</summary>
public class iTweenPath : MonoBehaviour
{
    static readonly Dictionary<string, iTweenPath> paths = new Dictionary<string, iTweenPath>();

    public string pathName = "";
    public List<Vector3> nodes = new List<Vector3>();

    void OnEnable() { paths[pathName] = this; }

    void OnDisable()
    {
        if (paths.TryGetValue(pathName, out iTweenPath p) && p == (object)this) paths.Remove(pathName);
    }

    public static Vector3[] GetPath(string requestedName)
    {
        return requestedName != null && paths.TryGetValue(requestedName, out iTweenPath p) ? p.nodes.ToArray() : null;
    }
}
