/// <summary>
/// Exposes the bound instance through static Instance, set on UI bind and cleared on unbind. Its
/// event and view-data hooks are empty.
/// </summary>
public class BroadcastService : ModuleBase
{
    public static BroadcastService Instance { get; private set; }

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
