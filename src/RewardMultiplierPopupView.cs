/// <summary>
/// Holds no state; both lifecycle hooks are empty.
/// </summary>
public class RewardMultiplierPopupView : ModelBase
{
    public RewardMultiplierPopupView()
    {
    }

    protected override void OnInitView()
    {
    }

    protected override void OnReleaseView()
    {
    }
}
