/// <summary>
/// Model whose load, unload, init and dispose hooks are empty and add nothing to ModelBase.
/// </summary>
public class AlbumLockState : ModelBase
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
