using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test plays the example's scenes over a fresh save folder, as the commands do, and fails
/// when a script logged or threw an error.
/// </summary>
public abstract class GameTest : IDisposable
{
    protected readonly string folder = Path.Combine(Path.GetTempPath(), "runner-test-" + Guid.NewGuid().ToString("N"));

    protected GameTest()
    {
        Host.Reset();
        Application.persistentDataPath = folder;
        Scenes.Register();
    }

    public void Dispose()
    {
        string errors = string.Join("\n", Host.Errors);
        Host.Reset();
        if (Directory.Exists(folder)) Directory.Delete(folder, true);
        Assert.Equal("", errors);
    }

    /// <summary>Builds the scene and runs its first frame, where every Start runs.</summary>
    protected static void Load(string scene)
    {
        Host.Load(scene);
        Host.Frame();
    }

    /// <summary>phase1 from the start panel through Space and TriggerInitCanvas to the play panel.</summary>
    protected static void Play(string scene = "phase1")
    {
        Load(scene);
        Host.Key(KeyCode.Space);
        Touch("Player", "TriggerInitCanvas");
        Host.Run(1.1f);
    }

    protected static GameObject O(string name) { return Host.Find(name); }
    protected static T C<T>(string name) where T : Component { return O(name).GetComponent<T>(); }
    protected static void Touch(string a, string b) { Assert.Null(Host.Touch(O(a), O(b))); }
    protected static void Leave(string a, string b) { Assert.Null(Host.Leave(O(a), O(b))); }
    protected static void Hit(string a, string b) { Assert.Null(Host.Hit(O(a), O(b))); }
    protected static void Call(string obj, string method, string value = null) { Assert.Null(Host.Call(O(obj), method, value)); }
    protected static void Set(string obj, string field, string value) { Assert.Null(Host.Set(O(obj), field, value)); }
    protected static float Alpha(string panel) { return C<CanvasGroup>(panel).alpha; }
    protected static string Text(string label) { return C<Text>(label).text; }
    protected static bool Trigger(string obj, string trigger) { return C<Animator>(obj).HasTrigger(trigger); }
    protected static Database Db { get { return Database.instance; } }

    /// <summary>A field of the object's component of type T, as show lists it.</summary>
    protected static object Field<T>(string obj, string field) where T : Component
    {
        return typeof(T).GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).GetValue(C<T>(obj));
    }

    protected static int Count(string name) { return Host.FindAll(name).Count; }
}
