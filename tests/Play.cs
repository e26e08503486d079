using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test is a fresh start of the app through the start's scenes, with the game's log captured.
/// </summary>
public abstract class Play : IDisposable
{
    protected readonly StringWriter log = new StringWriter();
    readonly TextWriter console = Console.Out;

    protected Play()
    {
        Console.SetOut(log);
        GameStateManager.rateScreenCounter = 1;
        GameStateManager.adsCounter = 0;
        Scenes.Start();
    }

    public void Dispose()
    {
        Console.SetOut(console);
    }

    /// <summary>Typed lines as the start takes them; no script may throw. Returns the screen.</summary>
    protected string Run(params string[] lines)
    {
        foreach (string line in lines)
            Program.Execute(line);
        Assert.Empty(Host.Errors);
        return Program.Screen();
    }

    protected string Menus(params string[] lines)
    {
        return Run(new[] { "click InfoDialoge HideDialoges" }.Concat(lines).ToArray());
    }

    protected string Levels(params string[] lines)
    {
        return Menus(new[] { "click MainMenu SetActive false", "click LevelSelection SetActive true" }.Concat(lines).ToArray());
    }

    static string[] Choose(int map, int level, string[] lines)
    {
        return new[] { "click LevelSelection SetMap " + map, "click LevelSelection LoadLevel " + level, "wait 1" }.Concat(lines).ToArray();
    }

    /// <summary>Chooses the map and level on the level selection and lets the level scene load.</summary>
    protected string Level(int map, int level, params string[] lines)
    {
        return Levels(Choose(map, level, lines));
    }

    /// <summary>From a level scene, back to the level selection by its Levels button, and into another level.</summary>
    protected string AnotherLevel(int map, int level, params string[] lines)
    {
        return Run(new[] { "click GameStateManager LevelsButton", "wait 0.1" }.Concat(Choose(map, level, lines)).ToArray());
    }

    protected static T Find<T>(string name)
    {
        return Host.Find(name).GetComponent<T>();
    }
}
