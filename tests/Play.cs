using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Plays the game through the example's commands, from a PlayerPrefs file of the test's own.
/// </summary>
public abstract class Play : IDisposable
{
    readonly string prefs = Path.GetTempFileName();
    readonly StringWriter screen = new StringWriter();
    Commands game;

    protected Play()
    {
        Host.Log = TextWriter.Null;
        UnityEngine.Random.InitState(1);
        Restart();
    }

    /// <summary>Starts the program again, as a player would, on the same saved progress.</summary>
    protected void Restart() => game = new Commands(prefs, screen);

    /// <summary>Runs the command lines and gives back what they printed.</summary>
    protected string Do(params string[] lines)
    {
        screen.GetStringBuilder().Clear();
        foreach (string line in lines)
        {
            game.Run(line);
        }
        return screen.ToString();
    }

    protected static GameObject Find(string name) => GameObject.Find(name);

    public void Dispose() => File.Delete(prefs);
}
