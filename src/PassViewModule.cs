/// <summary>
/// Exposes the most recently initialized instance through Instance.
/// </summary>
public class PassViewModule : ModuleBase
{
    private PassViewModel passViewModel;

    public static PassViewModule Instance { get; private set; }

    /// <summary>
    ///  UI初始化
    /// </summary>
    protected override void OnInitialize()
    {
        Instance = this;
    }

    /// <summary>
    /// UI銷毀
    /// </summary>
    protected override void OnRelease()
    {
        // Instance is null after release, so callers must check it before use.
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
