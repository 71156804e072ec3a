/// <summary>
/// Model whose load, unload, init and dispose hooks all do nothing.
/// </summary>
public class ChatUnlockHandler : ModelBase
{
    protected override void OnLoadModel()
    {
    }

    protected override void OnUnloadModel()
    {
    }

    protected override void OnInitModel()
    {
    }

    protected override void OnDisposeModel()
    {
    }
}
