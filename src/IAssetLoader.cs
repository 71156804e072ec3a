using UnityEngine.Events;

/// <summary>
/// Where AssetLoader gets assets from (ResourceAssetLoader reads Resources).
/// </summary>
public interface IAssetLoader
{
    void GetAsset<T>(string assetPath, string assetName, UnityAction<T> onCompleted) where T : UnityEngine.Object;
    T GetAsset<T>(string assetPath, string assetName) where T : UnityEngine.Object;
    void RecycleAsset(string assetUrl, UnityAction onCompleted);
}
