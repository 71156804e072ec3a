/// <summary>
/// Model type with empty lifecycle hooks; it holds no state.
/// </summary>
public class LevelSuccessView : ModelBase
{
    protected override void OnEnable()
    {
    }

    protected override void OnDisable()
    {
    }

    protected override void OnPause()
    {
    }

    protected override void OnResume()
    {
    }
}
