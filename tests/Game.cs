using System.Linq;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

// Drives the start as a player would, and finds what it shows.
static class Game
{
    public static void Start(int seed = 7) => Host.Start(seed);

    public static void Do(params string[] lines)
    {
        foreach (string line in lines) Assert(Host.Run(line));
    }

    static void Assert(string output)
    {
        if (output.StartsWith("no ") || output.StartsWith("unknown")) throw new System.InvalidOperationException(output);
    }

    public static void Near(double expected, double actual, double tolerance = 0.01) => Xunit.Assert.InRange(actual, expected - tolerance, expected + tolerance);

    public static T One<T>() where T : Object => Object.FindObjectsOfType<T>().First();

    public static T Named<T>(string name) where T : Component => Object.FindObjectsOfType<T>(true).First(c => c.name == name);

    /// <summary>Title, menu with the first character or the one at that dropdown index, then a generated level with it spawned.</summary>
    public static void ToLevel(int seed = 7, int character = 0)
    {
        Start(seed);
        Do("wait 2", "press play", "wait 2");
        if (character != 0) Do("press select " + character, "wait 2");
        Do("press start", "wait 150");
    }

    /// <summary>A live copy of the prefab that holds T, outside any scene, started.</summary>
    public static T Spawn<T>() where T : Component
    {
        Start();
        GameObject prefab = new[] { Prefabs.Characters[0], Prefabs.HandMonster, Prefabs.SecurityCamera }.First(p => p.GetComponent<T>() != null);
        T spawned = Object.Instantiate(prefab).GetComponent<T>();
        Engine.Frame();
        return spawned;
    }
}
