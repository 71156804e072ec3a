/// <summary>
/// Publishes itself as the static Instance while its UI is bound, and sets it back to null on
/// unbind.
/// </summary>
public class RewardMultiplierPopupModule : ModuleBase
{
    private RewardMultiplierPopupView _view;

    public static RewardMultiplierPopupModule Instance { get; private set; }

    public RewardMultiplierPopupModule()
    {
    }

    protected override void OnBindUI()
    {
        Instance = this;
    }

    protected override void OnUnbindUI()
    {
        Instance = null;
    }
}
