using GartaZa;

public class NewTaskManager : ModuleBase
{
    public static NewTaskManager Instance { get; private set; }
    private NewTaskModel _model;

    protected override void OnBindUI()
    {
        // Only the latest created instance is kept; OnUnbindUI clears it, so Instance is null
        // outside that span.
        Instance = this;
    }

    protected override void OnUnbindUI()
    {
        Instance = null;
    }
}
