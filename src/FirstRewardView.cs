/// <summary>
/// A model whose load, init, dispose and unload hooks are all empty.
/// </summary>
public class FirstRewardView : ModelBase
{
    protected override void OnLoadModel()
    {
    }

    protected override void OnInitModel()
    {
    }

    protected override void OnDisposeModel()
    {
    }

    protected override void OnUnloadModel()
    {
    }
}
