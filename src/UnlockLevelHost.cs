/// <summary>
/// Module that exposes itself as Instance while its UI is bound and clears Instance on unbind.
/// </summary>
public class UnlockLevelHost : ModuleBase
{
    protected override void OnBindUI()
    {
        Instance = this;
    }

    protected override void OnUnbindUI()
    {
        Instance = null;
    }

    private UnlockLevelView2 m_vData;

    public static UnlockLevelHost Instance {get; private set;}
}
