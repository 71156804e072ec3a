/// <summary>
/// Publishes the bound module through a static Instance that is set when the UI binds and cleared
/// when it unbinds.
/// </summary>
public class PayModule : ModuleBase
{
    private SubPanelView subPanel;

    public static PayModule Instance { get; private set;}

    protected override void OnBindUI()
    {
        Instance = this;
    }

    protected override void OnUnbindUI()
    {
        Instance = null;
    }

}
