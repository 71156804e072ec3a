/// <summary>
/// Model with no state of its own.
/// </summary>
public class BuyPropPanel : ModelBase
{
    protected override void OnEnterEmpty()
    {
    }

    protected override void OnExitEmpty()
    {
    }
}
