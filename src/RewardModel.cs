/// <summary>
/// Model with no state or lifecycle work of its own.
/// </summary>
public class RewardModel : ModelBase
{
    protected override void OnLoad()
    {
    }

    protected override void OnUnload()
    {
    }

    protected override void OnActivate()
    {
    }

    protected override void OnDeactivate()
    {
    }
}
