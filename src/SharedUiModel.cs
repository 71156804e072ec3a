/*
 * Model whose load, unload, init and dispose hooks are all no-ops.
 */
using GartaZa;

public class SharedUiModel : ModelBase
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
