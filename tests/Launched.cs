using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each case starts from a fresh launch of the example's scene, with an empty profile.</summary>
public abstract class Launched
{
    protected readonly StringWriter output = new StringWriter();

    static Launched()
    {
        Application.persistentDataPath = Directory.CreateTempSubdirectory().FullName;
    }

    protected Launched()
    {
        Player.Reset();
        PlayerPrefs.DeleteAll();
        GameData.ClearGameProgress();
        Console.SetOut(output);
    }

    protected static void Launch()
    {
        Player.Load(Program.Build);
        Player.Run(1);
    }

    protected static void Tap(string name, string method)
    {
        GameObject.Find(name).SendMessage(method);
        Player.Frame();
    }

    protected static T Find<T>(string name) => GameObject.Find(name).GetComponent<T>();

    /// <summary>Opens the game's screen from the main menu.</summary>
    protected static void Play()
    {
        Launch();
        Tap("MainMenuView(Clone)", "Play");
    }
}
