// Stand-in for the device photo album behind the native plugin's save calls (not the real plugin): copies the file into <data folder>/album and records it.
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public static class DeviceAlbum
{
    public static readonly List<string> Saved = new List<string>();

    public static void Save(string path)
    {
        string folder = Path.Combine(Application.persistentDataPath, "album");
        Directory.CreateDirectory(folder);
        string target = Path.Combine(folder, Path.GetFileName(path));
        File.Copy(path, target, true);
        Saved.Add(target);
    }
}
