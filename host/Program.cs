// The start: the engine's part, which a Unity build gets from the engine. Puts Boot on a new GameObject,
// drives the frame loop and reads one command a line: tree, tap PATH, type PATH TEXT (no TEXT clears), wait SECONDS, away, quit.
// tap and tree also reach the scene objects with colliders (the board's cards), tapped by a touch on their camera.
using System;
using System.Globalization;
using System.Linq;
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
                    var scene = UnityEngine.Object.FindObjectsOfType<Collider>().Where(c => Seen(c) != null).ToList();
                    if (scene.Count > 0) Console.WriteLine("scene:");
                    foreach (var c in scene) Console.WriteLine($"  {c.name} ({c.transform.position.x:0.##}, {c.transform.position.y:0.##}) {c.GetComponent<SpriteRenderer>()?.sprite?.name}");
                    break;
                case "tap" when parts.Length > 1:
                    string path = string.Join(" ", parts, 1, parts.Length - 1);
                    Console.WriteLine(ToolkitDebug.Find(path) == null && Touch(path) || ToolkitDebug.Tap(path) ? "ok" : "not found");
                    EngineLoop.Tick();
                    break;
                case "type" when parts.Length > 1:
                    Console.WriteLine(ToolkitDebug.Type(parts[1], parts.Length > 2 ? parts[2] : "") ? "ok" : "not found");
                    EngineLoop.Tick();
                    break;
                case "wait" when parts.Length > 1:
                    EngineLoop.Run(float.Parse(parts[1], CultureInfo.InvariantCulture));
                    break;
                case "away":
                    EngineLoop.SendApplicationAway();
                    EngineLoop.Tick();
                    break;
                case "quit":
                    EngineLoop.SendApplicationQuit();
                    break;
                default:
                    Console.WriteLine("commands: tree | tap PATH | type PATH TEXT | wait SECONDS | away | quit");
                    break;
            }
    }

    // The camera that sees an active, enabled collider's object (the main camera first), else null.
    static Camera Seen(Collider c) => c.enabled && c.gameObject.activeInHierarchy
        ? UnityEngine.Object.FindObjectsOfType<Camera>().OrderBy(cam => cam != Camera.main).FirstOrDefault(cam => cam.isActiveAndEnabled && (cam.cullingMask & 1 << c.gameObject.layer) != 0)
        : null;

    // Taps a scene object (a board card) as a finger would: a touch at its point on the camera that sees it.
    static bool Touch(string path)
    {
        var c = GameObject.Find(path)?.GetComponent<Collider>();
        var cam = c != null ? Seen(c) : null;
        if (cam == null) return false;
        Vector3 p = cam.WorldToScreenPoint(c.transform.position);
        Input.SimulateTouch(TouchPhase.Began, p);
        EngineLoop.Tick();
        Input.SimulateTouch(TouchPhase.Ended, p);
        return true;
    }
}
