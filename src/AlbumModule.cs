public class AlbumModule : ModuleBase
{
    public static AlbumModule Instance{get; private set;}

    protected override void OnBindUI()
    {
        // Reachable only while enabled; callers must handle null after OnUnbindUI.
        Instance = this;
    }

    protected override void OnUnbindUI()
    {
        Instance = null;
    }
}
