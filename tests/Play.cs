using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Object = UnityEngine.Object;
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

    /// <summary>
    /// Starts the program again, as a player would, on the same saved progress, at the first scene or
    /// at the one named.
    /// </summary>
    protected void Restart(string scene = null) => game = new Commands(prefs, screen, scene);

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

    /// <summary>The active object of that name, or null.</summary>
    protected static GameObject Find(string name) => GameObject.Find(name);

    /// <summary>The object of that name, active or not.</summary>
    protected static GameObject Any(string name) => Host.Objects.First(o => o.name == name);

    protected static T Get<T>(string name) => Any(name).GetComponent<T>();

    protected static playerControler Truck => Get<playerControler>("player");

    protected static Gamemanager Game => Get<Gamemanager>("Game manager");

    /// <summary>Loads a stage on a level and truck, as the menu leaves them saved.</summary>
    protected void Stage(int level, int truck = 6, string scene = "Stage_1")
    {
        PlayerPrefs.SetInt("level", level);
        PlayerPrefs.SetInt("truckSelected", truck);
        Application.LoadLevel(scene);
        Do("wait 0.05");
    }

    /// <summary>Puts copies of a prefab of the scene on the target; their contact comes next frame.</summary>
    protected void Hit(Transform prefab, GameObject target, int count)
    {
        for (int i = 0; i < count; i++)
        {
            Object.Instantiate(prefab, target.transform.position, Quaternion.identity);
        }
        Do("wait 0.05");
    }

    /// <summary>A copy of the level's enemy car, aside from the gun's line, brought down by two rockets.</summary>
    protected void KillEnemy()
    {
        Transform enemy = Object.Instantiate(Truck.EnemyCar[0], Truck.transform.position + new Vector3(-5, 0, 100), Quaternion.identity);
        Do("wait 0.05");
        Hit(Truck.GetComponent<blutfire>().rocketShot, enemy.gameObject, 2);
    }

    public void Dispose() => File.Delete(prefs);
}
