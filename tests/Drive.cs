using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the example from a fresh player, runs its commands, and returns what the game printed.
/// </summary>
public static class Drive
{
    public static void Start()
    {
        PlayerPrefs.DeleteAll();
        Input.acceleration = Vector3.zero;
        Player.Start();
    }

    /// <summary>
    /// Runs the commands and returns what was printed on the way.
    /// </summary>
    public static string Do(params string[] commands)
    {
        TextWriter console = Console.Out;
        var printed = new StringWriter();
        Console.SetOut(printed);
        try
        {
            foreach (string command in commands)
                Player.Run(command);
        }
        finally
        {
            Console.SetOut(console);
        }
        return printed.ToString();
    }

    public static string Screen
    {
        get { return Player.Screen(); }
    }
}
