public class GenericModuleHost : ModuleBase
{
    public static GenericModuleHost Instance { get; private set; }

    protected override void OnAwake()
    {
        Instance = this;
    }

    protected override void OnDestroy()
    {
        Instance = null;
    }
}

public class GenericModel : ModelBase
{
    protected override void OnInitData()
    {
    }

    protected override void OnClearData()
    {
    }
}
