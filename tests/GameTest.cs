using System;
using System.IO;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The engine is one per process, so the tests take turns.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Runs the game as the start does, from empty PlayerPrefs, typing the player's commands and keeping what it prints.</summary>
public abstract class GameTest : IDisposable
{
    readonly string prefs = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".prefs");
    readonly StringWriter output = new StringWriter();
    readonly TextWriter console = Console.Out;

    protected GameTest()
    {
        Console.SetOut(output);
    }

    public void Dispose()
    {
        Console.SetOut(console);
        File.Delete(prefs);
    }

    /// <summary>A new run of the app on this test's PlayerPrefs.</summary>
    protected void Launch()
    {
        PlayUI.IsHomeClick = false;
        PlayUI.IsNextLevelButtonClick = false;
        Host.Start(prefs);
    }

    protected void Type(params string[] lines)
    {
        foreach (string line in lines)
        {
            Host.Run(line);
        }
    }

    /// <summary>From a first launch through consent into the main menu.</summary>
    protected void ToMenu()
    {
        Launch();
        Type("send Loading AgreeOrPrivacyButtonClick 0", "wait 4");
    }

    protected void Load(string scene)
    {
        Application.LoadLevel(scene);
        SceneManager.LoadRequested();
    }

    protected void ToLevel(int level)
    {
        ToMenu();
        PlayerPrefs.SetInt("Level", level);
        Load("GamePlay");
    }

    protected string Printed => output.ToString();

    protected string Stored => File.ReadAllText(prefs);

    protected int Count(string line) => Regex.Matches(Printed, Regex.Escape(line)).Count;

    protected static bool Active(string name) => GameObject.Find(name);

    protected static GameObject Find(string name) => GameObject.Find(name);

    protected static string Text(string name) => Find(name).GetComponent<Text>().text;

    protected static string Sprite(GameObject button) => button.GetComponent<Image>().sprite.name;
}
