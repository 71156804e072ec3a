using UnityEngine;

// Load state of an asset bundle entry (LiveVideoManager.cs: AssetBundleEntry).
public enum AssetBundleState
{
    STATE_NONE,
    STATE_LOADING,
    STATE_LOADED,
}

public delegate void AssetBundleLoadedCallback(AssetBundle bundle);
