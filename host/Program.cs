// The start: plays the Unity host's part. Starts MenuScene, or the scene named on the command line,
// and reads typed commands from standard input, one a line.
using System;
using UnityEngine;

public static class Program
{
    public static int Main(string[] args)
    {
        Session session = new Session(args.Length > 0 ? args[0] : "MenuScene");
        Console.Write(session.Do("show"));
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            Console.WriteLine("> " + line);
            Console.Write(session.Do(line));
            if (line.Trim() == "quit" || Engine.QuitRequested) break;
        }
        return 0;
    }
}
