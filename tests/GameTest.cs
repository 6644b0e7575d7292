using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The engine stand-in, the saved values and the console are one per process.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Plays the game as the start does: the example's scenes, the engine stand-in's frames and typed
/// commands; scripts the scenes don't hold are placed in them as a scene would place them.
/// </summary>
public abstract class GameTest
{
    readonly StringWriter output = new StringWriter();

    protected GameTest()
    {
        PlayerPrefs.DeleteAll();
        Console.SetOut(output);
    }

    protected static void Start(Action<int> alsoPlace = null)
    {
        Engine.Start(scene =>
        {
            Scenes.Build(scene);
            alsoPlace?.Invoke(scene);
        });
        Program.Command("wait 0.1");
    }

    protected static void Do(params string[] commands)
    {
        foreach (var command in commands)
        {
            Program.Command(command);
        }
    }

    /// <summary>All that the game has printed in this test.</summary>
    protected string Printed => output.ToString();

    /// <summary>What the game prints while the commands run.</summary>
    protected string Printing(params string[] commands)
    {
        output.GetStringBuilder().Clear();
        Do(commands);
        return output.ToString();
    }

    protected static void PlayLevel(int level) => Do("Menu play", "LevelSelection Paly " + level, "wait 0.3");

    protected static void Save(string key, int value) => PlayerPrefs.SetInt(key, value);

    protected static int Saved(string key) => PlayerPrefs.GetInt(key);

    protected static string Scene => SceneManager.GetActiveScene().name;

    protected static bool Shown(string name) => GameObject.Find(name) != null;

    protected static T Script<T>(string name) where T : Component => GameObject.Find(name).GetComponent<T>();

    protected static string Text(string name) => Script<Text>(name).text;

    /// <summary>Sets a private [SerializeField], as a scene does.</summary>
    protected static void Serialize(object script, string field, object value) =>
        script.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(script, value);
}
