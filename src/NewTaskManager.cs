using GartaZa;

public class NewTaskManager : ModuleBase
{
    public static NewTaskManager Instance { get; private set; }
    private NewTaskModel _model;

    protected override void OnCreate()
    {
        // Only the latest created instance is kept; OnDestroy clears it, so Instance is null
        // outside that span.
        Instance = this;
    }

    protected override void OnDestroy()
    {
        Instance = null;
    }
}
