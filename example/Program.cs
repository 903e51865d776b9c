// The start: registers the scenes, then reads commands from standard input until quit or its end.
using System;
using UnityEngine;

public static class Program
{
    public static void Main()
    {
        Scenes.Register();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            if (!Commands.Run(line, Console.Out)) return;
        }
        Host.Quit();
    }
}
