/// <summary>
/// Model whose enter, exit, pause and resume hooks do nothing.
/// </summary>
public class BroadcastPanel2 : ModelBase
{
    protected override void OnEnterEmpty()
    {
    }

    protected override void OnExitEmpty()
    {
    }

    protected override void OnPauseEmpty()
    {
    }

    protected override void OnResumeEmpty()
    {
    }
}
