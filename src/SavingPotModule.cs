/// <summary>
/// 存钱罐 Module
/// </summary>
public class SavingPotModule : ModuleBase
{
    private SavingPotState state;

    /// <summary>
    /// Set in OnBindUI and cleared in OnUnbindUI, so it is null whenever the UI is unbound.
    /// </summary>
    public static SavingPotModule Instance { get; private set; }

    protected override void OnBindUI()
    {
        Instance = this;
    }

    protected override void OnUnbindUI()
    {
        Instance = null;
    }
}
