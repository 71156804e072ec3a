public class RedeemCodeModel : ModelBase
{
    protected override void OnInitData()
    {
    }

    protected override void OnClearData()
    {
    }
}

public class RedeemCodeModuleHost : ModuleBase
{
    public static RedeemCodeModuleHost Instance { get; private set; }

    protected override void OnAwake()
    {
        Instance = this;
    }

    protected override void OnDestroy()
    {
        Instance = null;
    }
}
