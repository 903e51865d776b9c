// Plain stand-in for the Unity engine, host side: what the engine and editor do around the game's
// scripts, for the example and the tests. Register scene builders, load a scene, run frames,
// press keys, make contacts, call a method as a button or an animation event would, set an
// inspector value or an animator's state, show an object, and quit.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        /// <summary>Errors logged or thrown by messages since the last Reset.</summary>
        public static IReadOnlyList<string> Errors { get { return Engine.errors; } }

        public static void Register(string scene, Action build) { Engine.builders[scene] = build; }
        public static bool HasScene(string scene) { return Engine.builders.ContainsKey(scene); }
        public static string Scene { get { return Engine.sceneName; } }

        /// <summary>Builds the scene; its objects wake at once, Start runs on the next frame.</summary>
        public static void Load(string scene) { Engine.Load(scene); }

        /// <summary>A Resources placeholder as the game loads it, for the builder to give it the prefab's components.</summary>
        public static GameObject Prefab(string path) { return (GameObject)Resources.Load(path, typeof(GameObject)); }

        public static void Run(float seconds)
        {
            for (int i = (int)Math.Round(seconds / Engine.FrameTime); i > 0; i--) Engine.Frame();
        }

        public static void Frame() { Engine.Frame(); }

        public static void Key(KeyCode key)
        {
            Down(key);
            Up(key);
        }

        public static void Down(KeyCode key)
        {
            Input.down.Add(key);
            Engine.Frame();
        }

        public static void Up(KeyCode key)
        {
            Input.up.Add(key);
            Engine.Frame();
        }

        /// <summary>The first active object of the scene with that name, else an inactive one.</summary>
        public static GameObject Find(string name)
        {
            return GameObject.Find(name) ?? Engine.scene.FirstOrDefault(g => g.name == name && !g.destroyed);
        }

        /// <summary>Every active object of the scene with that name.</summary>
        public static List<GameObject> FindAll(string name)
        {
            return Engine.scene.Where(g => g.name == name && !g.destroyed && g.activeInHierarchy).ToList();
        }

        /// <summary>a and b start touching; null when they do, else why not.</summary>
        public static string Touch(GameObject a, GameObject b) { return Contact(a, b, "OnTriggerEnter2D"); }
        public static string Leave(GameObject a, GameObject b) { return Contact(a, b, "OnTriggerExit2D"); }
        public static string Hit(GameObject a, GameObject b) { return Contact(a, b, "OnCollisionEnter2D"); }

        static string Contact(GameObject a, GameObject b, string message)
        {
            Collider2D ca = a.GetComponent<Collider2D>(), cb = b.GetComponent<Collider2D>();
            foreach (var (g, c) in new[] { (a, ca), (b, cb) })
            {
                if (!g.activeInHierarchy) return g.name + " is not active";
                if (c == null || !c.enabled) return g.name + " has no enabled Collider2D";
            }
            bool collision = message == "OnCollisionEnter2D";
            foreach (Component c in a.components.ToArray()) Engine.Send(c, message, collision ? new Collision2D { gameObject = b } : (object)cb);
            foreach (Component c in b.components.ToArray()) Engine.Send(c, message, collision ? new Collision2D { gameObject = a } : (object)ca);
            return null;
        }

        /// <summary>Calls the method on every component that has it; null when one did, else why not.</summary>
        public static string Call(GameObject target, string method, string value = null)
        {
            bool called = false;
            foreach (Component c in target.components.ToArray())
            {
                MethodInfo m = Engine.FindMethod(c.GetType(), method);
                if (m == null) continue;
                ParameterInfo p = m.GetParameters().FirstOrDefault();
                object[] args = value == null || p == null ? new object[0] : new[] { Parse(value, p.ParameterType) };
                called = true;
                Engine.Send(c, method, args);
            }
            return called ? null : "no method " + method + " on " + target.name;
        }

        /// <summary>
        /// Sets an inspector value of the first component that has one of that name: a public field
        /// of the game's components or a public settable property of the stand-in's.
        /// </summary>
        public static string Set(GameObject target, string member, string value)
        {
            foreach (Component c in target.components)
            {
                FieldInfo f = c.GetType().GetField(member, BindingFlags.Instance | BindingFlags.Public);
                if (f != null && f.DeclaringType.Assembly == typeof(Host).Assembly) f = null;
                PropertyInfo p = f == null ? c.GetType().GetProperty(member, BindingFlags.Instance | BindingFlags.Public) : null;
                if (f == null && p?.SetMethod?.IsPublic != true) continue;
                object v = Parse(value, f?.FieldType ?? p.PropertyType);
                if (f != null) f.SetValue(c, v);
                else p.SetValue(c, v);
                return null;
            }
            return "no inspector value " + member + " on " + target.name;
        }

        static object Parse(string value, Type type)
        {
            if (type == typeof(string)) return value;
            if (type.IsEnum) return Enum.Parse(type, value, true);
            if (type == typeof(GameObject)) return Find(value) ?? throw new FormatException("no object " + value);
            return Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
        }

        public static void SetState(GameObject target, string state)
        {
            Animator a = target.GetComponent<Animator>() ?? throw new ArgumentException(target.name + " has no Animator");
            a.state = state;
        }

        /// <summary>The loaded scene's first frame if none has run, OnApplicationQuit on every object, then the scene is torn down.</summary>
        public static void Quit() { Engine.Quit(); }

        /// <summary>Tears the scene down and starts the clock, input, prefs and errors afresh.</summary>
        public static void Reset()
        {
            Engine.TearDown();
            Engine.errors.Clear();
            Engine.time = 0;
            Engine.frame = 0;
            Engine.sceneName = "";
            Time.timeScale = 1f;
            Input.down.Clear();
            Input.up.Clear();
            PlayerPrefs.Clear();
            Resources.loaded.Clear();
            Random.source = new System.Random(1);
        }

        /// <summary>The object (active flag, layer, position) and each component's fields, as a debug inspector lists them.</summary>
        public static string Show(GameObject go)
        {
            var lines = new List<string>
            {
                go.name + ": active " + go.activeSelf + (go.activeInHierarchy == go.activeSelf ? "" : " (parent inactive)") +
                ", layer " + go.layer + ", position " + go.transform.position
            };
            foreach (Component c in go.components.Skip(1))
            {
                var parts = new List<string>();
                if (c is Behaviour b) parts.Add("enabled " + b.enabled);
                for (Type t = c.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
                {
                    const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
                    bool stub = t.Assembly == typeof(Host).Assembly;
                    var members = t.GetFields(flags).Where(f => (f.IsPublic || !stub) && !f.Name.Contains('<') && !typeof(Delegate).IsAssignableFrom(f.FieldType))
                        .Select(f => (f.Name, f.GetValue(c)))
                        .Concat(t.GetProperties(flags).Where(p => p.GetMethod != null && p.GetMethod.IsPublic && p.GetIndexParameters().Length == 0).Select(p => (p.Name, p.GetValue(c))));
                    foreach (var (name, value) in members) parts.Add(name + " " + Format(value));
                }
                if (c is Animator a)
                {
                    parts.Add("triggers " + Format(a.triggers) + ", floats " + Format(a.floats) + ", layer weights " + Format(a.layerWeights));
                    parts.Add("set since last shown " + Format(a.TakeSetSinceShown()));
                }
                lines.Add("  " + c.GetType().Name + ": " + string.Join(", ", parts));
            }
            return string.Join(Environment.NewLine, lines);
        }

        static string Format(object value)
        {
            switch (value)
            {
                case null: return "null";
                case Object o: return o ? o.name : "null";
                case string s: return "\"" + s + "\"";
                case float f: return f.ToString("0.###", CultureInfo.InvariantCulture);
                case double d: return d.ToString("0.###", CultureInfo.InvariantCulture);
                case IDictionary dict: return "{" + string.Join(", ", dict.Keys.Cast<object>().Select(k => Format(k) + ": " + Format(dict[k]))) + "}";
                case IEnumerable list: return "[" + string.Join(", ", list.Cast<object>().Select(Format)) + "]";
                default: return Convert.ToString(value, CultureInfo.InvariantCulture);
            }
        }
    }
}
