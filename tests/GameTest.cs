using System;
using System.IO;
using System.Linq;
using Prime31;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts the example host afresh, with its own empty PlayerPrefs file, and drives it
// with the host's commands.
public abstract class GameTest : IDisposable
{
    protected readonly StringWriter output = new StringWriter();
    protected readonly Host host;
    readonly string prefs = Path.Combine(Path.GetTempPath(), "test-" + Guid.NewGuid() + ".prefs.json");

    protected GameTest()
    {
        Engine.Reset(prefs);
        Host.Wires.Clear();
        SmartPool.gameOver = false;
        GoogleIAB.paid = false;
        UnityEngine.Random.InitState(7);
        host = new Host(output);
        host.Start();
    }

    public void Dispose()
    {
        Engine.Reset(null);
        File.Delete(prefs);
    }

    // Runs the commands and returns what the host printed for them.
    protected string Run(params string[] commands)
    {
        output.GetStringBuilder().Clear();
        foreach (string command in commands) host.Execute(command);
        return output.ToString();
    }

    protected static GameObject Find(string name) { return Engine.AllObjects().First(go => go.name == name); }
    protected static T Find<T>(string name) { return Find(name).GetComponent<T>(); }
    protected static void NoErrors() { Assert.Empty(Engine.Errors); }
}
