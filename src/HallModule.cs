public class HallModule : ModuleBase
{
    private TipsQueueModel tipsModel;

    /// <summary>
    /// Set in OnBindUI and cleared in OnUnbindUI, so it is null before creation and after teardown.
    /// </summary>
    public static HallModule Instance { get; private set; }

    protected override void OnBindUI()
    {
        Instance = this;
    }
    protected override void OnUnbindUI()
    {
        Instance = null;
    }

}
