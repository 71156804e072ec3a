using SELSALIO;
using UnityEngine;

/// <summary>
/// 秘密详情管理器
/// </summary>
public class SecretDetailModule : ModuleBase
{
    private SecretDetailPage model;

    /// <summary>
    /// Null outside the span between init and release.
    /// </summary>
    public static SecretDetailModule Instance { get; private set; }

    protected override void OnInit()
    {
        Instance = this;
    }

    protected override void OnRelease()
    {
        Instance = null;
    }

    protected override void AddListeners()
    {
        
    }

    protected override void RemoveListeners()
    {
        
    }

    protected override void OnActivate()
    {
        
    }

    protected override void OnDeactivate()
    {
        
    }
}
