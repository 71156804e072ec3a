/*
 * Tracks the bound module in the static Instance, set when UI binds and cleared on unbind; its
 * event and view-data hooks are empty.
 */
using GartaZa;

public class LoadingModule : ModuleBase
{
    public static LoadingModule Instance { get; private set; }

    private LoadingModel model;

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
