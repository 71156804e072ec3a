using GartaZa;

/// <summary>
/// Lifecycle hooks are left empty.
/// </summary>
public class NewTaskModel : ModelBase
{
    protected override void OnPrepare()
    {
    }

    protected override void OnRelease()
    {
    }
}
