/*
 * Module that exposes the current instance through a static property. Its event and view-data
 * hooks do nothing.
 */
using GartaZa;

public class OpenBgManager : ModuleBase
{
    public static OpenBgManager Instance { get; private set; }
    private OpenBgModel _model;

    protected override void OnBindUI()
    {
        // Instance stays valid only between OnBindUI and OnUnbindUI.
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
