public class LiveModuleHost : ModuleBase
{
    private LiveSubModule subModule;
    public static LiveModuleHost Instance { get; private set; }

    protected override void OnHostInit()
    {
        Instance = this;
    }

    protected override void OnHostRelease()
    {
        Instance = null;
    }
}
