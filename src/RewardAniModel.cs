/// <summary>
/// Model looked up by name by RewardAniUI; it carries no state of its own.
/// </summary>
public class RewardAniModel : ModelBase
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
