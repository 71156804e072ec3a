using System;

/// <summary>
/// Frees memory when screens with many pictures close, if the config (ClearRAM) turns it on.
/// </summary>
public static class MemoryMonitor
{
    private static int clearRam;

    public static void StartMemoryMonitor(int clearRamSetting) => clearRam = clearRamSetting;

    public static void CleanMemoryMonitor()
    {
        if (clearRam > 0)
        {
            GC.Collect();
        }
    }
}
