/*
 * Module that publishes itself through the static Instance property. Its event and view-data hooks
 * do nothing.
 */
using GartaZa;

public class OpenGameManager : ModuleBase
{
    public static OpenGameManager Instance { get; private set; }
    private SharedUiModel _model;

    protected override void OnBindUI()
    {
        // Instance is valid only between OnBindUI and OnUnbindUI.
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
