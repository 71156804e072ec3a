using System.Collections.Generic;
using System.IO;
using UnityEngine.Events;

/// <summary>
/// Package index. InitManifest reads the package manifest from the local copy folder (the
/// "Name:" entries of the text manifest) once AssetPreloader has brought the copies up to date.
/// </summary>
public class AssetBundleManager : SingletonBase<AssetBundleManager>
{
    /// <summary>
    /// Package names listed in the manifest; empty when no manifest was found.
    /// </summary>
    public readonly List<string> bundleNames = new List<string>();

    /// <summary>
    /// A missing manifest leaves the index empty; the callback runs either way (true when a
    /// manifest was read), so the loading steps after it go on.
    /// </summary>
    public void InitManifest(string manifestName, UnityAction<bool> onCompleted)
    {
        bundleNames.Clear();
        string path = AssetPreloader.GetFilePath() + manifestName;
        bool found = File.Exists(path);
        if (found)
        {
            foreach (string line in File.ReadAllLines(path))
            {
                string entry = line.Trim();
                if (entry.StartsWith("Name:"))
                {
                    bundleNames.Add(entry.Substring(5).Trim());
                }
            }
        }
        onCompleted?.Invoke(found);
    }
}
