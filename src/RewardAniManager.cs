/// <summary>
/// Module that publishes itself through Instance between init and release; Instance is null outside
/// that span.
/// </summary>
public class RewardAniManager : ModuleBase
{
    private RewardAniModel model;
    public static RewardAniManager Instance { get; private set; }
    protected override void OnInit()
    {
        // Any later-initialized instance replaces this one as Instance.
        Instance = this;
    }

    protected override void OnRelease()
    {
        Instance = null;
    }
    protected override void RegisterMessages()
    {
    }

    protected override void UnregisterMessages()
    {
    }

    protected override void OnHide()
    {
    }
    protected override void OnShow()
    {
    }

}
