// Plain stand-in for the Unity engine: the player loop. Scenes, the lifecycle messages, frames of
// 0.02 s, Invoke timers on scaled time, coroutines, deferred Destroy and scene loading.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Runs the player loop in fixed frames of 0.02 s. Each frame starts waiting components, then
    /// sends FixedUpdate (skipped at time scale 0) and Update, fires due Invoke timers, steps
    /// coroutines, carries out destroys, and finally swaps in a requested scene. Unity differs:
    /// there Update follows the real frame rate, and FixedUpdate may run zero or several times a
    /// frame. Here each of them runs exactly once per frame.
    /// </summary>
    internal static class Engine
    {
        class Timer { public MonoBehaviour target; public string method; public double due; public double rate; }
        class Routine { public MonoBehaviour owner; public IEnumerator body; public int frame; }

        internal const float FrameTime = 0.02f;
        internal static readonly List<GameObject> scene = new List<GameObject>();
        internal static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
        internal static readonly List<AsyncOperation> loads = new List<AsyncOperation>();
        internal static readonly List<string> errors = new List<string>();
        internal static string sceneName = "";
        internal static string levelToLoad;
        internal static bool building, inFrame;
        static bool freshScene;
        internal static int frame;
        internal static double time;
        static readonly List<Component> pendingStart = new List<Component>();
        static readonly List<Timer> timers = new List<Timer>();
        static readonly List<Routine> routines = new List<Routine>();
        static readonly List<(Object obj, double at)> timedDestroys = new List<(Object, double)>();
        static readonly List<Object> pendingDestroys = new List<Object>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        /// <summary>The method of that name on the class or its base classes, any access level; the most derived one.</summary>
        internal static MethodInfo FindMethod(Type type, string name)
        {
            if (methods.TryGetValue((type, name), out MethodInfo found)) return found;
            for (Type t = type; t != null && !(t.Namespace ?? "").StartsWith("UnityEngine"); t = t.BaseType)
            {
                found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).FirstOrDefault(m => m.Name == name);
                if (found != null) break;
            }
            methods[(type, name)] = found;
            return found;
        }

        internal static bool Send(Component c, string name, params object[] args)
        {
            MethodInfo m = FindMethod(c.GetType(), name);
            if (m == null) return false;
            ParameterInfo[] ps = m.GetParameters();
            object[] values = new object[ps.Length];
            for (int i = 0; i < ps.Length; i++)
            {
                values[i] = i < args.Length ? args[i] : ps[i].HasDefaultValue ? ps[i].DefaultValue : null;
            }
            try
            {
                m.Invoke(c, values);
            }
            catch (TargetInvocationException e)
            {
                Report(e.InnerException);
            }
            catch (ArgumentException e)
            {
                Report(e);
            }
            return true;
        }

        internal static void Report(Exception e)
        {
            MethodBase where = new System.Diagnostics.StackTrace(e).GetFrames().Select(f => f.GetMethod()).FirstOrDefault(f => f?.DeclaringType?.Assembly != typeof(Engine).Assembly);
            string at = where == null ? "" : " (at " + where.DeclaringType?.Name + "." + where.Name + ")";
            Debug.LogError(e.GetType().Name + ": " + e.Message + at);
        }

        // ---------------------------------------------------------------- lifecycle

        internal static void Added(Component c)
        {
            if (c.gameObject.template || building || !c.gameObject.activeInHierarchy) return;
            Wake(c);
        }

        static void Wake(Component c)
        {
            if (c.destroyed) return;
            if (!c.awoken)
            {
                c.awoken = true;
                Send(c, "Awake");
                if (c is AudioSource s && s.playOnAwake && s.clip != null) s.Play();
            }
            if (c is Behaviour b && b.enabled && !c.onEnabled && !c.destroyed)
            {
                c.onEnabled = true;
                Send(c, "OnEnable");
            }
            if (!c.started && !pendingStart.Contains(c)) pendingStart.Add(c);
        }

        static IEnumerable<GameObject> WithChildren(GameObject go)
        {
            yield return go;
            foreach (Transform child in go.transform.children.ToArray())
            {
                foreach (GameObject g in WithChildren(child.gameObject)) yield return g;
            }
        }

        static void WakeAll(GameObject go)
        {
            foreach (Component c in go.components.ToArray()) Wake(c);
        }

        internal static void Activate(GameObject go)
        {
            if (go.template || building) return;
            foreach (GameObject g in WithChildren(go).Where(g => g.activeInHierarchy).ToList()) WakeAll(g);
        }

        internal static void Deactivate(GameObject go)
        {
            foreach (GameObject g in WithChildren(go).Where(g => g.activeInHierarchy).ToList())
            {
                foreach (Component c in g.components.ToArray()) Disable(c);
            }
        }

        static void Disable(Component c)
        {
            if (!c.onEnabled) return;
            c.onEnabled = false;
            Send(c, "OnDisable");
        }

        internal static void EnabledChanged(Behaviour b)
        {
            if (!b.awoken || !b.gameObject.activeInHierarchy || b.destroyed) return;
            if (b.enabled) Wake(b);
            else Disable(b);
        }

        // ---------------------------------------------------------------- objects

        internal static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            GameObject clone = Copy(original, original.name + "(Clone)");
            clone.transform.position = position;
            clone.transform.rotation = rotation;
            Activate(clone);
            return clone;
        }

        /// <summary>A scene copy of the object and its children, with their components, names, layers and local positions.</summary>
        static GameObject Copy(GameObject original, string name)
        {
            GameObject clone = new GameObject(name, false);
            clone.layer = original.layer;
            clone.active = original.active;
            clone.transform.localScale = original.transform.localScale;
            foreach (Component c in original.components.Skip(1).ToArray()) c.CloneFor(clone);
            foreach (Transform child in original.transform.children)
            {
                Transform part = Copy(child.gameObject, child.gameObject.name).transform;
                part.parent = clone.transform;
                part.local = child.local;
            }
            return clone;
        }

        internal static Object FindObjectOfType(Type type)
        {
            foreach (GameObject go in scene)
            {
                if (go.destroyed || !go.activeInHierarchy) continue;
                foreach (Component c in go.components)
                {
                    if (type.IsInstanceOfType(c) && !c.destroyed) return c;
                }
            }
            return null;
        }

        internal static void Destroy(Object obj, float t)
        {
            if (ReferenceEquals(obj, null)) return;
            if (t > 0) timedDestroys.Add((obj, time + t));
            else if (!pendingDestroys.Contains(obj)) pendingDestroys.Add(obj);
        }

        static void Finish(Component c)
        {
            Disable(c);
            if (c.awoken) Send(c, "OnDestroy");
            c.destroyed = true;
        }

        static void DestroyNow(Object obj)
        {
            if (obj.destroyed) return;
            if (obj is Component c)
            {
                Finish(c);
                c.gameObject.components.Remove(c);
            }
            else
            {
                GameObject go = (GameObject)obj;
                foreach (GameObject g in WithChildren(go).ToList())
                {
                    foreach (Component comp in g.components.ToArray()) Finish(comp);
                    g.destroyed = true;
                    scene.Remove(g);
                }
                go.transform.parent?.children.Remove(go.transform);
            }
            timers.RemoveAll(x => x.target.destroyed);
            routines.RemoveAll(x => x.owner.destroyed);
        }

        // ---------------------------------------------------------------- timers and coroutines

        internal static void Schedule(MonoBehaviour target, string method, float delay, float rate)
        {
            timers.Add(new Timer { target = target, method = method, due = time + delay, rate = rate });
        }

        internal static void Cancel(MonoBehaviour target, string method)
        {
            timers.RemoveAll(x => x.target == (object)target && x.method == method);
        }

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body)
        {
            if (Step(body)) routines.Add(new Routine { owner = owner, body = body, frame = inFrame ? frame : frame - 1 });
        }

        static bool Step(IEnumerator body)
        {
            try
            {
                return body.MoveNext();
            }
            catch (Exception e)
            {
                Report(e);
                return false;
            }
        }

        // ---------------------------------------------------------------- scenes and frames

        internal static void Load(string name)
        {
            if (!builders.TryGetValue(name, out Action build)) throw new ArgumentException("no scene named " + name);
            TearDown();
            sceneName = name;
            building = true;
            try
            {
                build();
            }
            finally
            {
                building = false;
            }
            foreach (GameObject go in scene.ToList())
            {
                if (!go.destroyed && go.activeInHierarchy) WakeAll(go);
            }
            freshScene = true;
        }

        internal static void TearDown()
        {
            foreach (GameObject go in scene.ToList()) DestroyNow(go);
            scene.Clear();
            pendingStart.Clear();
            timers.Clear();
            routines.Clear();
            timedDestroys.Clear();
            pendingDestroys.Clear();
            loads.Clear();
            levelToLoad = null;
        }

        static IEnumerable<MonoBehaviour> Running()
        {
            return scene.ToList().SelectMany(g => g.components.ToArray()).OfType<MonoBehaviour>()
                .Where(b => b.started && b.enabled && !b.destroyed && b.gameObject.activeInHierarchy).ToList();
        }

        internal static void Frame()
        {
            inFrame = true;
            freshScene = false;
            try
            {
                time += FrameTime * Time.timeScale;
                foreach (AudioSource s in scene.SelectMany(g => g.components).OfType<AudioSource>()) s.Advance(FrameTime);
                foreach (Component c in pendingStart.ToList())
                {
                    if (c.destroyed) { pendingStart.Remove(c); continue; }
                    if (!c.gameObject.activeInHierarchy || c is Behaviour b && !b.enabled) continue;
                    pendingStart.Remove(c);
                    c.started = true;
                    Send(c, "Start");
                }
                if (Time.timeScale > 0)
                {
                    foreach (MonoBehaviour b in Running()) if (b.enabled && !b.destroyed) Send(b, "FixedUpdate");
                }
                foreach (MonoBehaviour b in Running()) if (b.enabled && !b.destroyed) Send(b, "Update");
                foreach (Timer t in timers.ToList())
                {
                    if (t.due > time + 1e-6 || !timers.Contains(t)) continue;
                    if (t.rate < 0) timers.Remove(t);
                    else t.due += Math.Max(t.rate, FrameTime);
                    if (!t.target.destroyed) Send(t.target, t.method);
                }
                foreach (Routine r in routines.ToList())
                {
                    if (r.frame == frame || !routines.Contains(r)) continue;
                    // Whatever a routine yields is never read, so every yield resumes on the next
                    // frame. Unity instead waits out a yielded wait instruction or nested
                    // coroutine.
                    if (r.owner.destroyed || !r.owner.gameObject.activeInHierarchy || !Step(r.body)) routines.Remove(r);
                }
                foreach (var d in timedDestroys.ToList())
                {
                    if (d.at > time + 1e-6) continue;
                    timedDestroys.Remove(d);
                    Destroy(d.obj, 0);
                }
                while (pendingDestroys.Count > 0)
                {
                    Object o = pendingDestroys[0];
                    pendingDestroys.RemoveAt(0);
                    DestroyNow(o);
                }
                AsyncOperation ready = loads.FirstOrDefault(l => l.percent >= 90 && l.allowSceneActivation);
                foreach (AsyncOperation l in loads) l.percent = Math.Min(90, l.percent + 30);
                string next = levelToLoad ?? ready?.sceneName;
                if (next != null)
                {
                    levelToLoad = null;
                    loads.Remove(ready);
                    try
                    {
                        Load(next);
                        if (ready != null) ready.percent = 100;
                    }
                    catch (ArgumentException e)
                    {
                        Report(e);
                    }
                }
            }
            finally
            {
                Input.down.Clear();
                Input.up.Clear();
                inFrame = false;
                frame++;
            }
        }

        internal static void Quit()
        {
            // Unity's player runs a loaded scene's first frame before it can quit.
            if (freshScene) Frame();
            foreach (Component c in scene.ToList().SelectMany(g => g.components.ToArray()).ToList())
            {
                if (!c.destroyed && c.gameObject.activeInHierarchy) Send(c, "OnApplicationQuit");
            }
            TearDown();
        }
    }
}
