/// <summary>
/// 秘密相册 Module
/// </summary>
public class SecretAlbumsModule : ModuleBase
{
    private SecretAlbumsState state;

    public static SecretAlbumsModule Instance { get; private set; }

    protected override void OnInit()
    {
        // Cleared again on dispose, so it is null before init and after teardown.
        Instance = this;
    }

    protected override void OnDispose()
    {
        Instance = null;
    }

    protected override void RegisterMessages()
    {
    }

    protected override void UnregisterMessages()
    {
    }

    protected override void OnStart()
    {
    }

    protected override void OnStop()
    {
    }
}
