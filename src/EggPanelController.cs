public class EggRewardSingleton : ModuleBase
{
    private EggRewardSubModule model;

    /// <summary>
    /// Current points to the enabled instance and is null while the module is disabled, so callers
    /// must check it.
    /// </summary>
    public static EggRewardSingleton Current { get; private set; }

    protected override void OnEnable()
    {
        Current = this;
    }

    protected override void OnDisable()
    {
        Current = null;
    }

    protected override void RegisterEvents()
    {
    }

    protected override void UnregisterEvents()
    {
    }

    protected override void OnInit()
    {
    }

    protected override void OnRelease()
    {
    }
}

public class EggRewardSubModule : ModelBase
{
    protected override void OnStart()
    {
    }

    protected override void OnStop()
    {
    }

    protected override void OnShowSub()
    {
    }

    protected override void OnHideSub()
    {
    }
}
