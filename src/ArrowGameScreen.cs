/// <summary>
/// A model whose load, unload, dispose and init hooks are all left empty.
/// </summary>
public class ArrowGameScreen : ModelBase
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
