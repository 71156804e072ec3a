/// <summary>
/// Publishes the bound module through the static Instance, which is set when the UI is bound and
/// cleared on unbind. Its event and view-data hooks are empty.
/// </summary>
public class RewardAniManager : ModuleBase
{
    private RewardAniModel model;
    public static RewardAniManager Instance { get; private set; }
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

    protected override void OnReleaseViewData()
    {
    }
    protected override void OnRefreshViewData()
    {
    }

}
