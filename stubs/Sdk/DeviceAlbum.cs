// Stand-in for the device photo album behind the native plugin's save calls (not the real plugin): copies the file into <data folder>/album and logs it.
using System.IO;
using UnityEngine;

public static class DeviceAlbum
{
    public static void Save(string path)
    {
        string folder = Path.Combine(Application.persistentDataPath, "album");
        Directory.CreateDirectory(folder);
        string target = Path.Combine(folder, Path.GetFileName(path));
        File.Copy(path, target, true);
        Debug.Log("Album: saved " + target);
    }
}
