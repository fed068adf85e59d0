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

    // Opens "GamePlay" as the map's Play button does, with the hero and guns bought and equipped.
    protected void Mission(int mission, int hero = 0, params int[] guns)
    {
        GameData.BuyItem("hero", hero, 1);
        GameData.EquipItem("hero", hero, 1);
        foreach (int gun in guns.DefaultIfEmpty(0))
        {
            GameData.BuyItem("gun", gun, 1);
            GameData.EquipItem("gun", gun, 1);
        }
        PlayerPrefs.SetInt("CurrentMission", mission);
        PlayerPrefs.SetInt("CurrentLevel", mission);
        PlayerPrefs.SetInt("UnlockLevels", mission);
        Engine.Start(3);
        Run("wait 0.1");
    }

    // Opens a zombie hole at x, y and returns the zombie that climbs out of it.
    protected static LittleZombieController Zombie(float x, float y, bool boss = false)
    {
        ZombieSpawner spawner = Find<ZombieSpawner>("ZombieSpawner");
        var at = new Vector3(x, y, 0);
        SmartPool.Spawn(boss ? spawner.holdBoss : spawner.holdZombie, at, Quaternion.identity);
        return UnityEngine.Object.FindObjectsOfType(typeof(LittleZombieController)).Cast<LittleZombieController>()
            .OrderBy(z => (z.transform.position - at).sqrMagnitude).First();
    }

    protected static Vector3 At(string name) { return Find(name).transform.position; }
    protected static Tommy Hero { get { return Scripts._tommy; } }

    protected static GameObject Find(string name) { return Engine.AllObjects().First(go => go.name == name); }
    protected static T Find<T>(string name) { return Find(name).GetComponent<T>(); }
    protected static void NoErrors() { Assert.Empty(Engine.Errors); }
}
