using UnityEngine;

public class ArrowThemeManager : ModuleBase
{
    /// <summary>
    /// Set in OnBindUI and cleared in OnUnbindUI, so it is null while no instance is alive.
    /// </summary>
    public static ArrowThemeManager Instance { get; private set;}

    protected override void OnBindUI()
    {
        Instance = this;
    }

    protected override void OnUnbindUI()
    {
        Instance = null;
    }

    protected override void UnregisterEvents()
    {
    }

    protected override void OnRefreshViewData()
    {
    }

    protected override void RegisterEvents()
    {
    }

    protected override void OnReleaseViewData()
    {
    }
}


public class ArrowThemeModel : ModelBase
{
    protected override void OnLoadModel()
    {
    }

    protected override void OnUnloadModel()
    {
    }

    protected override void OnInitModel()
    {
    }

    protected override void OnDisposeModel()
    {
    }
}
