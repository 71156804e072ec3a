/// <summary>
/// Module that exposes itself through the static Instance between OnBindUI and OnUnbindUI, so
/// Instance is null before binding and after unbinding; its other lifecycle hooks do nothing.
/// </summary>
public class PassViewModule : ModuleBase
{
    private PassViewModel passViewModel;

    public static PassViewModule Instance { get; private set; }

    /// <summary>
    ///  UI初始化
    /// </summary>
    protected override void OnBindUI()
    {
        Instance = this;
    }

    /// <summary>
    /// UI銷毀
    /// </summary>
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
