/// <summary>
/// Model with empty load and unload hooks and no state.
/// </summary>
public class AlbumSubsystem : ModelBase
{
    protected override void OnLoadModel()
    {
    }

    protected override void OnUnloadModel()
    {
    }
}
