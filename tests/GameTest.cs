using System;
using System.IO;
using GooglePlayGames;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

// The engine stand-in is static, as Unity's is.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts on an empty engine, with no saved scores, reading what the game prints.</summary>
public abstract class GameTest
{
    protected readonly StringWriter output = new StringWriter();

    protected GameTest()
    {
        Engine.Reset();
        PlayerPrefs.DeleteAll();
        PlayGamesPlatform.Instance.scores.Clear();
        Console.SetOut(output);
    }

    protected static void Step(int frames = 1)
    {
        for (int i = 0; i < frames; i++)
            Engine.Step();
    }

    protected static T Add<T>(string name) where T : Component => new GameObject(name).AddComponent<T>();

    /// <summary>Spawns a prefab where the spawners would, standing still.</summary>
    protected static GameObject Spawn(Transform prefab, float x, float y)
    {
        Transform spawned = Object.Instantiate(prefab, new Vector3(x, y, 0), Quaternion.identity);
        spawned.GetComponent<SeaStuff>().speed = 0;
        spawned.gameObject.SetActive(true);
        return spawned.gameObject;
    }
}
