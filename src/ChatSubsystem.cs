/// <summary>
/// Chat model whose load and unload hooks do nothing.
/// </summary>
public class ChatSubsystem : ModelBase
{
    protected override void OnLoadModel()
    {
    }
    protected override void OnUnloadModel()
    {
    }
}
