/// <summary>
/// Model whose load, unload, dispose and init hooks are all empty.
/// </summary>
public class LevelSuccessView : ModelBase
{
    protected override void OnLoadModel()
    {
    }

    protected override void OnUnloadModel()
    {
    }

    protected override void OnDisposeModel()
    {
    }

    protected override void OnInitModel()
    {
    }
}
