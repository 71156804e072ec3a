/*
 * Exposes itself through the static Instance while bound to the UI and clears it on unbind. Every
 * other lifecycle hook is empty, and the model field is not assigned here.
 */
using UnityEngine;

/// <summary>
/// 秘密相册管理器
/// </summary>
public class SecretAlbumsModule2 : ModuleBase
{
    private SecretAlbumsPage model;

    public static SecretAlbumsModule2 Instance { get; private set; }

    protected override void OnBindUI()
    {
        Instance = this;
    }

    protected override void OnUnbindUI()
    {
        Instance = null;
    }

    protected override void RegisterEvents()
    {
        
    }

    protected override void UnregisterEvents()
    {
        
    }

    protected override void OnRefreshViewData()
    {
        
    }

    protected override void OnReleaseViewData()
    {
        
    }
}
