/// <summary>
/// Model for the chat chooser whose load and unload hooks do nothing.
/// </summary>
public class ChatChooseHandler : ModelBase
{
    protected override void OnLoadModel()
    {
    }

    protected override void OnUnloadModel()
    {
    }
}
