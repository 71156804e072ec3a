public class FirstRewardHost : ModuleBase
{
    /// <summary>
    /// Set on enter and cleared on exit, so it is null whenever the module is not active.
    /// </summary>
    public static FirstRewardHost Current { get; private set; }
    private FirstRewardView m_Model;
    protected override void OnEnter()
    {
        Current = this;
    }

    protected override void OnExit()
    {
        Current = null;
    }

    protected override void RegisterListeners()
    {
        
    }
    
    protected override void UnregisterListeners()
    {
        
    }

    protected override void OnStart()
    {
    }

    protected override void OnDispose()
    {
    }
}
