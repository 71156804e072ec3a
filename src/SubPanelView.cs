/// <summary>
/// A model whose load and unload hooks are both left empty.
/// </summary>
public class SubPanelView : ModelBase
{

    protected override void OnLoadModel()
    {
    }

    protected override void OnUnloadModel()
    {
    }
}
