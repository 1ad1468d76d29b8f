using System;

/// <summary>
/// The start: launches the game at its title scene and runs the commands read from standard input
/// (scene, tick, call, tap, drag, key, show, quit).
/// </summary>
public static class Program
{
    public static void Main()
    {
        Host.Launch(Console.Out).Run(Console.In);
    }
}
