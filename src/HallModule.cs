public class HallModule : ModuleBase
{
    private TipsQueueModel tipsModel;

    /// <summary>
    /// Set in OnCreate and cleared in OnDestroy, so it is null before creation and after teardown.
    /// </summary>
    public static HallModule Instance { get; private set; }

    protected override void OnCreate()
    {
        Instance = this;
    }
    protected override void OnDestroy()
    {
        Instance = null;
    }

}
