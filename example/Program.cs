using System;

/// <summary>
/// Loads the garage and reads commands from standard input, one a line, until quit, the end of
/// the input, or the game quitting.
/// </summary>
public static class Program
{
    public static void Main()
    {
        Player.Start();
        Console.WriteLine("garage loaded; type help for the commands");
        string line;
        while ((line = Console.ReadLine()) != null && Player.Run(line))
        {
        }
    }
}
