using System;
using UnityEngine;

/// <summary>
/// The start: loads the scene named on the command line (MainMenu when none is) and plays the
/// commands read from standard input until its end or until the game quits.
/// </summary>
public static class Program
{
    public static void Main(string[] args)
    {
        Host.Load(args.Length > 0 ? args[0] : "MainMenu");
        string line;
        while (!Engine.quitRequested && (line = Console.ReadLine()) != null)
        {
            Host.Execute(line);
        }
        // The engine saves PlayerPrefs when the game ends.
        PlayerPrefs.Save();
    }
}
