// The start: the engine's part (DESIGN.md 'The start and the host'). Puts Boot on a new GameObject,
// drives the frame loop and reads one command a line: tree, tap PATH, type PATH TEXT, wait SECONDS, quit.
using System;
using System.Globalization;
using UnityEngine;

public static class Program
{
    public static int Main(string[] args)
    {
        new GameObject("Boot").AddComponent<Boot>();
        EngineLoop.Tick();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            string[] parts = line.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
            if (parts.Length == 0 || parts[0].StartsWith("#")) continue;
            try
            {
                Run(parts);
            }
            catch (Exception e)
            {
                // As in the engine, an exception in a handler is logged and the game goes on.
                Debug.LogException(e);
            }
            if (parts[0] == "quit") return 0;
            if (EngineLoop.QuitRequested) return 0;
        }
        EngineLoop.SendApplicationQuit();
        return 0;
    }

    private static void Run(string[] parts)
    {
            switch (parts[0])
            {
                case "tree":
                    Console.Write(ToolkitDebug.Tree());
                    break;
                case "tap" when parts.Length > 1:
                    Console.WriteLine(ToolkitDebug.Tap(string.Join(" ", parts, 1, parts.Length - 1)) ? "ok" : "not found");
                    EngineLoop.Tick();
                    break;
                case "type" when parts.Length > 2:
                    Console.WriteLine(ToolkitDebug.Type(parts[1], parts[2]) ? "ok" : "not found");
                    EngineLoop.Tick();
                    break;
                case "wait" when parts.Length > 1:
                    EngineLoop.Run(float.Parse(parts[1], CultureInfo.InvariantCulture));
                    break;
                case "quit":
                    EngineLoop.SendApplicationQuit();
                    break;
                default:
                    Console.WriteLine("commands: tree | tap PATH | type PATH TEXT | wait SECONDS | quit");
                    break;
            }
    }
}
