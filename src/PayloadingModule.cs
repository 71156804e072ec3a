/// <summary>
/// Exposes the most recently initialized instance through Instance; it is null after release.
/// </summary>
public class PayloadingModule : ModuleBase
{
    private PersonViewModel personViewModel;

    public static PayloadingModule Instance { get; private set; }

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
        // Callers must check Instance for null before use, because release clears it.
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
