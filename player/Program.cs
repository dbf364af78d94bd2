// The Unity player's part: boots scene StartMenu and runs frames, 60 a second, until
// Application.Quit, Ctrl+C, or the frame count given as the first argument.
using System;
using System.Diagnostics;
using System.Threading;
using UnityEngine;

public static class Program
{
    public static void Main(string[] args)
    {
        int frames = args.Length > 0 ? int.Parse(args[0]) : -1;
        bool stop = false;
        Console.CancelKeyPress += (s, e) => { e.Cancel = true; stop = true; };

        Engine.Reset();
        Application.LoadLevel("StartMenu");
        Engine.Frame();
        string scene = Application.loadedLevelName;
        Console.WriteLine("Loaded scene " + scene);
        new GameObject("StartMenu").AddComponent<StartMenu>();

        Stopwatch clock = Stopwatch.StartNew();
        for (int i = 0; (frames < 0 || i < frames) && !stop && !Engine.quitRequested; i++)
        {
            Engine.Frame();
            if (Application.loadedLevelName != scene)
            {
                scene = Application.loadedLevelName;
                Console.WriteLine("Loaded scene " + scene);
            }
            int wait = (int)((i + 1) * 1000L / 60 - clock.ElapsedMilliseconds);
            if (wait > 0) Thread.Sleep(wait);
        }
    }
}
