/// <summary>
/// Model whose load and unload hooks are empty; it holds no data.
/// </summary>
public class BuyPropPanel : ModelBase
{
    protected override void OnLoadModel()
    {
    }

    protected override void OnUnloadModel()
    {
    }
}
