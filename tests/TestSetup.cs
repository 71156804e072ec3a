using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine, the toolkit and the game keep static state: tests run one at a time, each from a fresh loop.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class TestSetup
{
    public static string FreshDataFolder()
    {
        EngineLoop.Reset();
        string dir = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));
        EngineLoop.DataFolder = dir;
        return dir;
    }
}
