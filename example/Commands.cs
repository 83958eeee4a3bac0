/*
 * Turns each typed line into a command word and its argument, then acts on the running game
 * through Host. tap, hold and release find an active object by name and invoke the handlers wired
 * onto it. escape and wait advance frames of a sixtieth of a second, tilt sets the tilt, and show
 * prints the scene. The constructor starts Host, so it must come before any Run. over becomes true
 * after the quit command, or once the game itself has called Application.Quit.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// Turns one command line into what the engine would do: taps, held buttons, the back key, tilt
/// and time, or prints the screen as text.
/// </summary>
public class Commands
{
    public const float frame = 1f / 60;
    readonly TextWriter screen;
    bool quit;

    public Commands(string prefsFile, TextWriter screen, string firstScene = null)
    {
        this.screen = screen;
        Host.Out = screen;
        Host.Start(prefsFile, firstScene, Scenes.buildOrder);
    }

    public bool over => quit || Host.quit;

    public void Run(string line)
    {
        // A limit of 2 keeps the whole rest of the line as one argument, so a name with spaces
        // survives. A blank line gives no words, so the switch sees null and does nothing.
        string[] words = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
        string argument = words.Length > 1 ? words[1].Trim() : "";
        switch (words.FirstOrDefault())
        {
            case null:
                break;
            case "tap":
                Tap(argument);
                break;
            case "hold":
                Hold(argument, true);
                break;
            case "release":
                Hold(argument, false);
                break;
            case "key" when argument == "escape":
                Host.Press(KeyCode.Escape);
                Host.Frame(frame);
                break;
            // When tilt or wait has an argument that does not parse, or key names anything but
            // escape, the case fails and default reports the line as unknown.
            case "tilt" when float.TryParse(argument, NumberStyles.Float, CultureInfo.InvariantCulture, out float x):
                Host.Tilt(x);
                break;
            case "wait" when double.TryParse(argument, NumberStyles.Float, CultureInfo.InvariantCulture, out double seconds):
                // Seconds are rounded to whole frames: wait 1 gives 60 frames, wait 0.01 gives
                // round(0.6) = 1, and zero or a negative time gives none.
                int frames = (int)Math.Round(seconds / frame);
                for (int i = 0; i < frames && !Host.quit; i++)
                {
                    Host.Frame(frame);
                }
                break;
            case "show":
                Show();
                break;
            case "quit":
                quit = true;
                break;
            default:
                screen.WriteLine("unknown command: " + line.Trim());
                break;
        }
    }

    /// <summary>An active button lying over the named one (a lock overlay) takes the tap.</summary>
    void Tap(string name)
    {
        GameObject target = Active(name, o => o.GetComponent<Button>() != null);
        if (target != null)
        {
            Click(target.GetComponentsInChildren<Button>().Last().onClick.Invoke);
        }
    }

    void Hold(string name, bool down)
    {
        GameObject target = Active(name, o => o.GetComponent<Press>() != null);
        if (target != null)
        {
            Press press = target.GetComponent<Press>();
            Click(down ? press.down : press.up);
        }
    }

    GameObject Active(string name, Func<GameObject, bool> kind)
    {
        // Objects that are inactive or lack the component are skipped. So when several share a
        // name, such as the Restart buttons on separate panels, the one shown answers.
        GameObject found = Host.Objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy && kind(o));
        if (found == null)
        {
            screen.WriteLine("no active button " + name);
        }
        return found;
    }

    // The engine's event system logs a handler's exception and goes on.
    static void Click(UnityAction handler)
    {
        try
        {
            handler();
        }
        catch (Exception e)
        {
            Host.Log.WriteLine(e);
        }
    }

    void Show()
    {
        screen.WriteLine(Scenes.buildOrder[Application.loadedLevel].name);
        foreach (GameObject o in Host.Objects.Where(o => o.activeInHierarchy))
        {
            if (o.GetComponent<Button>() != null)
            {
                screen.WriteLine(o.name);
            }
            if (o.GetComponent<Text>() != null)
            {
                screen.WriteLine(o.name + ": " + o.GetComponent<Text>().text);
            }
            if (o.GetComponent<Slider>() != null)
            {
                screen.WriteLine(o.name + ": " + o.GetComponent<Slider>().value.ToString("0.##", CultureInfo.InvariantCulture));
            }
        }
    }
}

/// <summary>The scene's pointer-down and pointer-up handlers of a button that is held.</summary>
public class Press : MonoBehaviour
{
    public UnityAction down;
    public UnityAction up;
}
