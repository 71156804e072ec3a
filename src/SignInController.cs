/// <summary>Controller: attendance controller.</summary>
public class SignInController : ModuleBase
{
    public static SignInController Instance { private set; get; }

    protected override void OnLoad()
    {
        Instance = this;
    }

    protected override void OnUnload()
    {
        Instance = null;
    }
}
