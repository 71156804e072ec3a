/// <summary>
/// Module that publishes itself as the static Instance between OnBindUI and OnUnbindUI.
/// </summary>
public class UnlockTipsHost : ModuleBase
{
    protected override void OnBindUI()
    {
        Instance = this;
    }

    protected override void OnUnbindUI()
    {
        Instance = null;
    }

    private UnlockTipsView m_vData;
    public static UnlockTipsHost Instance {get; private set;}
}
