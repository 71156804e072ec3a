/// <summary>
/// Keeps a static reference to the module while it is bound, setting it in OnBindUI and clearing it
/// in OnUnbindUI; the event and view-data hooks do nothing.
/// </summary>
public class FirstRewardHost : ModuleBase
{
    public static FirstRewardHost Current { get; private set; }
    private FirstRewardView m_Model;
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
