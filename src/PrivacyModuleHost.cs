public class PrivacyModuleHost : ModuleBase
{
    public static PrivacyModuleHost Instance { get; private set; }

    protected override void OnAwake()
    {
        Instance = this;
    }

    protected override void OnDestroy()
    {
        Instance = null;
    }
}
