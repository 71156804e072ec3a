/*
 * Exposes itself through the static Instance while bound to the UI and clears it on unbind. Every
 * other lifecycle hook is empty, and the model field is not assigned here.
 */
using UnityEngine;

/// <summary>
/// 秘密解锁管理器
/// </summary>
public class SecretUnlockModule : ModuleBase
{
    private SecretUnlockPage model;

    public static SecretUnlockModule Instance { get; private set; }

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
