using GartaZa;

/// <summary>
/// Module with a static Instance valid only between awake and destroy.
/// </summary>
public class LoadingModule : ModuleBase
{
    public static LoadingModule Instance { get; private set; }

    private LoadingModel model;

    protected override void OnAwake()
    {
        Instance = this;
    }

    protected override void OnDestroy()
    {
        Instance = null;
    }

    protected override void OnAddListener()
    {
    }

    protected override void OnRemoveListener()
    {
    }

    protected override void OnUILoadStart()
    {
    }

    protected override void OnLoadUIComplete()
    {
    }
}
