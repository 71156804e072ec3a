/// <summary>
/// Exposes the running service as Instance, which is null outside enter and exit; the other hooks
/// do nothing.
/// </summary>
public class BroadcastService : ModuleBase
{
    public static BroadcastService Instance { get; private set; }

    protected override void OnEnterService()
    {
        Instance = this;
    }

    protected override void OnExitService()
    {
        Instance = null;
    }

    protected override void OnRegisterEmpty()
    {
    }

    protected override void OnUnregisterEmpty()
    {
    }

    protected override void OnShowEmpty()
    {
    }

    protected override void OnHideEmpty()
    {
    }
}
