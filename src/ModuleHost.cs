/// <summary>
/// Exposes itself as a static Instance, set on UI bind and cleared on unbind.
/// </summary>
public class ModuleHost : ModuleBase
{
    public static ModuleHost Instance { get; private set; }

    private ModuleHostView view;

    protected override void OnBindUI()
    {
        Instance = this;
    }

    protected override void OnUnbindUI()
    {
        Instance = null;
    }
}
