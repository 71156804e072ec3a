public class AlbumLockModule : ModuleBase
{
    private AlbumLockState state;

    public static AlbumLockModule Instance { get; private set; }

    protected override void OnInit()
    {
        // Set on init and cleared on dispose, so callers must expect null outside that window.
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
