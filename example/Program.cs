// The example host: it does the engine's part for the game's scripts. It registers the four
// scenes, loads the first, runs frames and reads one command a line from standard input (see
// Host.cs). PlayerPrefs are kept in game.prefs.json, or in the file that PREFS_FILE names.
using System;
using UnityEngine;

public static class Program
{
    public static void Main()
    {
        Engine.PrefsFile = Environment.GetEnvironmentVariable("PREFS_FILE") ?? "game.prefs.json";
        var host = new Host(Console.Out);
        host.Start();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            Console.WriteLine("> " + line);
            if (!host.Execute(line)) break;
        }
    }
}
