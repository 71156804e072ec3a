/// <summary>
/// Exposes the bound module through a static Instance, set on UI bind and cleared on unbind.
/// </summary>
public class LiveModuleHost : ModuleBase
{
    private LiveSubModule subModule;
    public static LiveModuleHost Instance { get; private set; }

    protected override void OnBindUI()
    {
        Instance = this;
    }

    protected override void OnUnbindUI()
    {
        Instance = null;
    }
}
