using System;
using UnityEngine;

/// <summary>
/// Starts the game: scene 0, then one command a line from standard input until `quit` or the end
/// of input.
/// </summary>
public static class Program
{
    public static void Main()
    {
        Engine.Reset();
        Commands.Setup();
        string line;
        while (!Commands.Quit && (line = Console.ReadLine()) != null)
            Console.WriteLine(Commands.Run(line));
        if (!Commands.Quit)
            Commands.Run("quit");
    }
}
