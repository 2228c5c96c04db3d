using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts the player anew through the host, drives it with the host's commands and reads
// what the scripts left: the objects, the texts, PlayerPrefs, what OnGUI drew and the log.
public abstract class GameTest : IDisposable
{
    readonly TextWriter console = Console.Out;
    readonly StringWriter log = new StringWriter();

    protected GameTest()
    {
        Console.SetOut(log);
        Host.Start();
    }

    public void Dispose() => Console.SetOut(console);

    protected string Log => log.ToString();
    protected static string Gui => string.Join("\n", GUI.drawn);
    protected static int Count(string text, string of) => (of.Length - of.Replace(text, "").Length) / text.Length;

    protected static void Do(params string[] commands)
    {
        foreach (string c in commands) Host.Command(c);
    }

    protected static Transform Player => GameObject.FindWithTag("Player").transform;
    protected static MenuHandler Menu => MenuHandler.instance;
    protected static PlaneController Plane => PlaneController.instance;
    protected static int Tagged(string tag) => GameObject.FindGameObjectsWithTag(tag).Length;

    protected static GameObject Find(string name) =>
        UnityEngine.Object.FindObjectsOfType<Transform>().FirstOrDefault(t => t.name == name)?.gameObject;

    // Scene 0: the menu settles, Play, and the run starts a second later.
    protected static void StartRun() => Do("wait 1.1", "tap Play", "wait 1.1");

    protected static GameObject Spawn(GameObject prefab, Vector3 at) => UnityEngine.Object.Instantiate(prefab, at, Quaternion.identity);

    protected static Vector3 Ahead(float distance) => Player.position + Player.up * distance;
}
