/// <summary>
/// Module that exposes itself as the static Instance from OnBindUI until OnUnbindUI, so Instance is
/// null outside that window; its event and view-data hooks are empty.
/// </summary>
public class PayloadingModule : ModuleBase
{
    private PersonViewModel personViewModel;

    public static PayloadingModule Instance { get; private set; }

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
