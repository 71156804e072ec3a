public class AlbumLockState : ModelBase
{
    /// <summary>
    /// All state hooks are empty; nothing is kept between entries.
    /// </summary>
    protected override void OnStateEnter()
    {
    }

    protected override void OnStateExit()
    {
    }

    protected override void OnStateUpdate()
    {
    }

    protected override void OnStateReset()
    {
    }
}
