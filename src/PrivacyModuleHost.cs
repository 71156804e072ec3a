/// <summary>
/// Holds the bound module in static Instance from bind until unbind.
/// </summary>
public class PrivacyModuleHost : ModuleBase
{
    public static PrivacyModuleHost Instance { get; private set; }

    protected override void OnBindUI()
    {
        Instance = this;
    }

    protected override void OnUnbindUI()
    {
        Instance = null;
    }
}
