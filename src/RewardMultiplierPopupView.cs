/// <summary>
/// Declares no fields and leaves both model load hooks empty.
/// </summary>
public class RewardMultiplierPopupView : ModelBase
{
    public RewardMultiplierPopupView()
    {
    }

    protected override void OnLoadModel()
    {
    }

    protected override void OnUnloadModel()
    {
    }
}
