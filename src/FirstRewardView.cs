/// <summary>
/// Model class whose lifecycle hooks are all left empty.
/// </summary>
public class FirstRewardView : ModelBase
{
    protected override void OnLoad()
    {
    }

    protected override void OnShowView()
    {
    }

    protected override void OnHideView()
    {
    }

    protected override void OnCleanup()
    {
    }
}
