/// <summary>
/// All show, hide, pause and resume hooks are empty, so these state changes have no effect here.
/// </summary>
public class ArrowGameScreen : ModelBase
{
    protected override void OnShow()
    {
    }

    protected override void OnHide()
    {
    }

    protected override void OnPause()
    {
    }

    protected override void OnResume()
    {
    }
}
