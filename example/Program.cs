using System;

/// <summary>
/// Starts the game as the engine would, at build index 0, and plays the commands typed on standard
/// input, one a line, until quit, the end of input, or the game's own Application.Quit.
/// </summary>
public static class Program
{
    public static void Main()
    {
        var game = new Commands("PlayerPrefs.txt", Console.Out);
        string line;
        while (!game.over && (line = Console.ReadLine()) != null)
        {
            game.Run(line);
        }
    }
}
