/// <summary>
/// Model type with empty lifecycle hooks; it holds no state.
/// </summary>
public class ModuleHostView : ModelBase
{
    protected override void OnEnable()
    {
    }

    protected override void OnDisable()
    {
    }
}
