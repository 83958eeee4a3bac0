using System;
using System.Linq;

/// <summary>
/// Starts the game as the engine would, at build index 0 or at the scene named by the first argument
/// (as the editor plays the open scene), and plays the commands typed on standard input, one a line,
/// until quit, the end of input, or the game's own Application.Quit.
/// </summary>
public static class Program
{
    public static int Main(string[] args)
    {
        string scene = args.FirstOrDefault();
        if (scene != null && !Scenes.buildOrder.Any(s => s.name == scene))
        {
            Console.WriteLine("no scene named " + scene + " in the build");
            return 1;
        }
        var game = new Commands("PlayerPrefs.txt", Console.Out, scene);
        string line;
        while (!game.over && (line = Console.ReadLine()) != null)
        {
            game.Run(line);
        }
        return 0;
    }
}
