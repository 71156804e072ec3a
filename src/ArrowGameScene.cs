/// <summary>
/// Exposes the bound module through the static Instance, which is set on UI bind and cleared on
/// unbind; its other lifecycle hooks do nothing.
/// </summary>
public class ArrowGameScene : ModuleBase
{
    public static ArrowGameScene Instance { get; private set; }

    protected override void OnBindUI()
    {
        Instance = this;
    }

    protected override void OnUnbindUI()
    {
        Instance = null;
    }

    protected override void RegisterEvents() { }

    protected override void UnregisterEvents() { }

    protected override void OnRefreshViewData() { }

    protected override void OnReleaseViewData() { }
}
