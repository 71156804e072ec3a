public class LevelSuccessModule : ModuleBase
{
    /// <summary>
    /// Set on initialize and cleared on dispose, so it is null outside the module's lifetime.
    /// </summary>
    public static LevelSuccessModule Instance { get; private set; }

    private LevelSuccessView view;

    protected override void OnInitialize()
    {
        Instance = this;
    }

    protected override void OnDispose()
    {
        Instance = null;
    }

    protected override void RegisterListeners()
    {
    }

    protected override void UnregisterListeners()
    {
    }

    protected override void OnShow()
    {
    }

    protected override void OnHide()
    {
    }
}
