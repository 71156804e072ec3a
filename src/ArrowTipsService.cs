/// <summary>
/// Publishes the bound instance through static Instance while its UI is bound.
/// </summary>
public class ArrowTipsService : ModuleBase
{
    public static ArrowTipsService Instance { get; private set; }

    protected override void OnBindUI()
    {
        Instance = this;
    }

    protected override void OnUnbindUI()
    {
        Instance = null;
    }
}
