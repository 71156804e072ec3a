public class UnlockTipsHost : ModuleBase
{
    protected override void OnEnter()
    {
        Instance = this;
    }

    protected override void OnExit()
    {
        Instance = null;
    }

    private UnlockTipsView m_vData;
    public static UnlockTipsHost Instance {get; private set;}
}
