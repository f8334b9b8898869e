using System;
using System.IO;
using Host;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test plays the game through Host's scenes and frames, reading what it printed.</summary>
public abstract class Play
{
    readonly StringWriter output = new StringWriter();

    protected Play()
    {
        Console.SetOut(output);
    }

    protected string Printed => output.ToString();

    protected static void Do(params string[] commands)
    {
        foreach (var command in commands) Game.Do(command);
    }

    protected static bool Shown(string name) => GameObject.Find(name) != null;

    protected static Transform Get(string name) => GameObject.Find(name).transform;

    /// <summary>Picks the level on level selection with sound on and starts it.</summary>
    protected static void StartLevel(int level, int unlocked = 1)
    {
        PlayerPrefs.DeleteAll();
        PlayerPrefs.SetInt("SoundValue", 1);
        PlayerPrefs.SetInt(Constants.Player_Last_Unlock, unlocked);
        Game.Start("LevelSelection");
        Do("click " + level, "click 12");
    }
}
