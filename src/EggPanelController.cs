/// <summary>
/// Keeps a static handle to the bound instance: Current is set when the UI binds and reset to null
/// on unbind, so it is null while nothing is bound. Its event and view-data hooks are empty.
/// </summary>
public class EggRewardSingleton : ModuleBase
{
    private EggRewardSubModule model;

    public static EggRewardSingleton Current { get; private set; }

    protected override void OnBindUI()
    {
        Current = this;
    }

    protected override void OnUnbindUI()
    {
        Current = null;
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

/// <summary>
/// Every lifecycle override is empty, so loading, initializing or disposing this model does
/// nothing.
/// </summary>
public class EggRewardSubModule : ModelBase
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
