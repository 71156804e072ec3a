/// <summary>
/// Model whose lifecycle and scene hooks all do nothing.
/// </summary>
public class ChatUnlockHandler : ModelBase
{
    protected override void OnCreate()
    {
    }

    protected override void OnDestroy()
    {
    }

    protected override void OnEnterScene()
    {
    }

    protected override void OnExitScene()
    {
    }
}
