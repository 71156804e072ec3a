
/// <summary>
/// A model whose load, unload, init and dispose hooks do nothing.
/// </summary>
public class SecretUnlockPage : ModelBase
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
