public class AlbumModule : ModuleBase
{
    public static AlbumModule Instance{get; private set;}

    protected override void OnEnable()
    {
        // Reachable only while enabled; callers must handle null after OnDisable.
        Instance = this;
    }

    protected override void OnDisable()
    {
        Instance = null;
    }
}
