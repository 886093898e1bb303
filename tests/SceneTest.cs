using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine stand-in is one static scene: the tests take turns.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test builds the example's scene on its own PlayerPrefs file and drives it with the
/// example's commands.
/// </summary>
public abstract class SceneTest : IDisposable
{
    protected readonly string prefs = Path.GetTempFileName();

    protected SceneTest() => GameScene.Build(prefs);

    public void Dispose() => File.Delete(prefs);

    protected static string Run(params string[] lines) => string.Concat(lines.Select(Commands.Run));

    protected static DataController Data => DataController.Inst;
    protected static PlayerController Player => PlayerController.inst;

    protected static string Text(string name) => GameObject.Find(name).GetComponent<Text>().text;

    protected static bool Active(string name) =>
        UnityEngine.Object.FindObjectsOfType<Transform>(true).First(t => t.name == name).gameObject.activeInHierarchy;
}
