/// <summary>
/// Exposes the running service as Instance, which is null outside enter and exit.
/// </summary>
public class BuyPropService : ModuleBase
{
    public static BuyPropService Instance { get; private set; }

    protected override void OnEnterService()
    {
        Instance = this;
    }

    protected override void OnExitService()
    {
        Instance = null;
    }
}
