/// <summary>
/// Publishes the bound module as static Instance, set on bind and cleared on unbind; the paired
/// model's load and unload hooks do nothing.
/// </summary>
public class GenericModuleHost : ModuleBase
{
    public static GenericModuleHost Instance { get; private set; }

    protected override void OnBindUI()
    {
        Instance = this;
    }

    protected override void OnUnbindUI()
    {
        Instance = null;
    }
}

public class GenericModel : ModelBase
{
    protected override void OnLoadModel()
    {
    }

    protected override void OnUnloadModel()
    {
    }
}
