/*
 * Model whose load and unload hooks do nothing, so it keeps no state.
 */
using GartaZa;

public class NewTaskModel : ModelBase
{
    protected override void OnLoadModel()
    {
    }

    protected override void OnUnloadModel()
    {
    }
}
