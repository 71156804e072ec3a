/// <summary>
/// Enter and exit hooks currently do nothing.
/// </summary>
public class AlbumSubsystem : ModelBase
{
    protected override void OnEnter()
    {
    }

    protected override void OnExit()
    {
    }
}
