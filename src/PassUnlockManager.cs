/*
 * Module that exposes its live instance statically. Its event and view-data hooks do nothing.
 */
using GartaZa;

public class PassUnlockManager : ModuleBase
{
    public static PassUnlockManager Instance { get; private set; }

    protected override void OnBindUI()
    {
        // Instance is null before OnBindUI and after OnUnbindUI.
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
