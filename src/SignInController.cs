/// <summary>Controller: attendance controller.</summary>
public class SignInController : ModuleBase
{
    /// <summary>
    /// Set while the UI is bound and reset to null on unbind, so callers must check for null.
    /// </summary>
    public static SignInController Instance { private set; get; }

    protected override void OnBindUI()
    {
        Instance = this;
    }

    protected override void OnUnbindUI()
    {
        Instance = null;
    }
}
