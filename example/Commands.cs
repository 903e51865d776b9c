// The example host's commands, one a line: what a player, the editor and the engine's physics
// would do to a running scene. A line that cannot be run is answered with one line saying why.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using UnityEngine;

/// <summary>
/// Splits each line into words and dispatches on the first word to Host. Any Refused, or a format,
/// argument, cast or overflow exception, becomes a single reply line starting with "? ", and the
/// loop goes on.
/// </summary>
public static class Commands
{
    public const string Help = "commands: load <scene> | wait <s> | key|down|up <KeyCode> | touch|leave|hit <a> <b> | " +
        "call <object> <method> [v] | state <object> <state> | move <object> <x> <y> | set <object> <field> <v> | show <object> | quit";

    /// <summary>
    /// Carries the reply text for a line that cannot be run. Any helper can throw it however deep
    /// the call, and Run prints its message.
    /// </summary>
    class Refused : Exception
    {
        public Refused(string why) : base(why) { }
    }

    /// <summary>Runs one line; false once the line was quit.</summary>
    public static bool Run(string line, TextWriter output)
    {
        try
        {
            List<string> w = Words(line);
            // A blank line, or one whose first word begins with "#", is skipped and still returns
            // true, so the reading loop continues.
            if (w.Count == 0 || w[0].StartsWith("#")) return true;
            switch (w[0])
            {
                case "load":
                    Need(w, 2);
                    // The scene name is checked before loading, so a misspelt name gets a reply
                    // listing the registered scenes instead of reaching Host.Load.
                    if (!Host.HasScene(w[1])) throw new Refused("no scene " + w[1] + " (menu, map1, phase1..phase5, classic, restart)");
                    Host.Load(w[1]);
                    break;
                case "wait": Need(w, 2); Host.Run(Number(w[1])); break;
                case "key": Need(w, 2); Host.Key(Key(w[1])); break;
                case "down": Need(w, 2); Host.Down(Key(w[1])); break;
                case "up": Need(w, 2); Host.Up(Key(w[1])); break;
                case "touch": Need(w, 3); Answer(Host.Touch(Find(w[1]), Find(w[2]))); break;
                case "leave": Need(w, 3); Answer(Host.Leave(Find(w[1]), Find(w[2]))); break;
                case "hit": Need(w, 3); Answer(Host.Hit(Find(w[1]), Find(w[2]))); break;
                // The fourth word is optional and is passed as null when absent.
                case "call": Need(w, 3); Answer(Host.Call(Find(w[1]), w[2], w.Count > 3 ? w[3] : null)); break;
                case "state": Need(w, 3); Host.SetState(Find(w[1]), w[2]); break;
                case "move":
                    Need(w, 4);
                    GameObject go = Find(w[1]);
                    // Only x and y come from the words, and z is kept. For example, "move Player 3
                    // -1" on an object at z 5 gives (3, -1, 5).
                    go.transform.position = new Vector3(Number(w[2]), Number(w[3]), go.transform.position.z);
                    break;
                case "set": Need(w, 4); Answer(Host.Set(Find(w[1]), w[2], w[3])); break;
                case "show": Need(w, 2); output.WriteLine(Host.Show(Find(w[1]))); break;
                // Returning false is what makes the caller stop reading lines. Host.Quit runs
                // first.
                case "quit": Host.Quit(); return false;
                case "help": output.WriteLine(Help); break;
                default: throw new Refused("unknown command " + w[0] + "; " + Help);
            }
        }
        catch (Refused e)
        {
            output.WriteLine("? " + e.Message);
        }
        catch (Exception e) when (e is FormatException || e is ArgumentException || e is InvalidCastException || e is OverflowException)
        {
            output.WriteLine("? " + e.Message);
        }
        return true;
    }

    /// <summary>
    /// A double quote that starts a word opens a word running to the next quote, which may hold
    /// spaces and loses its quotes. For example, call Player Say "a b" gives four words. A quote
    /// inside a word is kept as a plain character. An unclosed quote throws a FormatException,
    /// which Run reports.
    /// </summary>
    static List<string> Words(string line)
    {
        var words = new List<string>();
        int i = 0;
        while (i < line.Length)
        {
            if (char.IsWhiteSpace(line[i])) { i++; continue; }
            int end;
            if (line[i] == '"')
            {
                end = line.IndexOf('"', i + 1);
                if (end < 0) throw new FormatException("unclosed quote");
                words.Add(line.Substring(i + 1, end - i - 1));
                i = end + 1;
                continue;
            }
            end = i;
            while (end < line.Length && !char.IsWhiteSpace(line[end])) end++;
            words.Add(line.Substring(i, end - i));
            i = end;
        }
        return words;
    }

    static void Need(List<string> w, int count)
    {
        // The count includes the command word itself, so the reply subtracts one. Need(w, 4) on
        // "move Player" says "move needs 3 argument(s)".
        if (w.Count < count) throw new Refused(w[0] + " needs " + (count - 1) + " argument(s); " + Help);
    }

    /// <summary>
    /// Host's Touch, Leave, Hit, Call and Set return null when they worked, or the reason text when
    /// they did not.
    /// </summary>
    static void Answer(string why)
    {
        if (why != null) throw new Refused(why);
    }

    static float Number(string s)
    {
        // Invariant culture means "1.5" parses the same under any system locale.
        // NumberStyles.Float also accepts a sign and an exponent, such as "-2e1".
        if (!float.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out float v)) throw new Refused("not a number: " + s);
        return v;
    }

    static KeyCode Key(string s)
    {
        // Names match case-insensitively, so "space" gives KeyCode.Space. Enum.TryParse also
        // accepts plain numbers such as "32", so words that parse as integers are refused
        // separately.
        if (!Enum.TryParse(s, true, out KeyCode k) || int.TryParse(s, out _)) throw new Refused("unknown key " + s + " (" + string.Join(", ", Enum.GetNames(typeof(KeyCode))) + ")");
        return k;
    }

    static GameObject Find(string name)
    {
        // A null from Host.Find becomes a reply naming the scene that was searched.
        return Host.Find(name) ?? throw new Refused("no object " + name + " in scene " + Host.Scene);
    }
}
