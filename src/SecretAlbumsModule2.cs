using SELSALIO;
using UnityEngine;

/// <summary>
/// 秘密相册管理器
/// </summary>
public class SecretAlbumsModule2 : ModuleBase
{
    private SecretAlbumsPage model;

    public static SecretAlbumsModule2 Instance { get; private set; }

    protected override void OnInit()
    {
        // Last initialised instance wins; Instance is null again after release, so callers must
        // check it.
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
