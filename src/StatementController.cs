/// <summary>Controller: statement controller.</summary>
public class StatementController : ModuleBase
{
    /// <summary>
    /// Set to this controller while its UI is bound and reset to null on unbind, so callers must
    /// check for null first.
    /// </summary>
    public static StatementController Instance { private set; get; }

    protected override void OnBindUI()
    {
        Instance = this;
    }

    protected override void OnUnbindUI()
    {
        Instance = null;
    }

    /// <summary>
    /// All event and view-data hooks here are empty.
    /// </summary>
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
