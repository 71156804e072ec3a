/// <summary>
/// Module whose only work is to publish itself as Instance while its UI is bound and to clear it on
/// unbind.
/// </summary>
public class AlbumLockModule : ModuleBase
{
    private AlbumLockState state;

    public static AlbumLockModule Instance { get; private set; }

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
