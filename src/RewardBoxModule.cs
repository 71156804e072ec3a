/// <summary>
/// Exposes this instance through the static CurrentModule while its UI is bound, and sets it back
/// to null on unbind.
/// </summary>
public class RewardBoxModule:ModuleBase
{
    private RewardBoxSubModule subModule;
    public static RewardBoxModule CurrentModule { get; private set; }

    protected override void OnBindUI()
    {        
        CurrentModule = this;
    }

    protected override void OnUnbindUI()
    {
        CurrentModule = null;
    }

    public RewardBoxModule()
    {
   
    }
}
