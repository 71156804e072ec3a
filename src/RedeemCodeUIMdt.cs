/// <summary>
/// Pairs a model with empty load and unload hooks and a module host that exposes itself as static
/// Instance between bind and unbind.
/// </summary>
public class RedeemCodeModel : ModelBase
{
    protected override void OnLoadModel()
    {
    }

    protected override void OnUnloadModel()
    {
    }
}

public class RedeemCodeModuleHost : ModuleBase
{
    public static RedeemCodeModuleHost Instance { get; private set; }

    protected override void OnBindUI()
    {
        Instance = this;
    }

    protected override void OnUnbindUI()
    {
        Instance = null;
    }
}
