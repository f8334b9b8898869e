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
}
