public class ArrowGameScene : ModuleBase
{
    public static ArrowGameScene Instance { get; private set; }

    protected override void OnEnter()
    {
        // Instance is only valid between enter and exit; callers must check for null.
        Instance = this;
    }

    protected override void OnExit()
    {
        Instance = null;
    }

    protected override void RegisterListeners() { }

    protected override void UnregisterListeners() { }

    protected override void OnStart() { }

    protected override void OnStop() { }
}
