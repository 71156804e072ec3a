/// <summary>
/// A model whose load, unload, init and dispose hooks are all empty.
/// </summary>
public class RewardModel : ModelBase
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
