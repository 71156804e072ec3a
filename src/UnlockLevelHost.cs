public class UnlockLevelHost : ModuleBase
{
    protected override void OnEnter()
    {
        Instance = this;
    }

    protected override void OnExit()
    {
        Instance = null;
    }

    private UnlockLevelView2 m_vData;

    public static UnlockLevelHost Instance {get; private set;}
}
