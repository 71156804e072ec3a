/// <summary>
/// 秘密相册 Module
/// </summary>
public class SecretAlbumsModule : ModuleBase
{
    private SecretAlbumsState state;

    /// <summary>
    /// Set in OnBindUI and reset to null in OnUnbindUI, so callers must expect null while the UI is
    /// unbound. The other overrides add no work.
    /// </summary>
    public static SecretAlbumsModule Instance { get; private set; }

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
