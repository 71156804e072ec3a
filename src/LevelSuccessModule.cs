/// <summary>
/// Publishes itself as a static Instance while its UI is bound and clears it on unbind; its event
/// and view hooks do nothing.
/// </summary>
public class LevelSuccessModule : ModuleBase
{
    public static LevelSuccessModule Instance { get; private set; }

    private LevelSuccessView view;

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
