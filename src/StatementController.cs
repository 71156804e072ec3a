/// <summary>Controller: statement controller.</summary>
public class StatementController : ModuleBase
{
    public static StatementController Instance { private set; get; }

    protected override void OnLoad()
    {
        Instance = this;
    }

    protected override void OnUnload()
    {
        Instance = null;
    }

    protected override void RegisterListeners()
    {
    }

    protected override void UnregisterListeners()
    {
    }

    protected override void OnBeforeOpen()
    {
    }

    protected override void OnAfterClose()
    {
    }
}
