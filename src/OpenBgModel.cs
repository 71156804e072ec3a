using GartaZa;

/// <summary>
/// Lifecycle hooks are left empty.
/// </summary>
public class OpenBgModel : ModelBase
{
    protected override void OnPrepare()
    {
    }

    protected override void OnRelease()
    {
    }

    protected override void OnLoadData()
    {
    }

    protected override void OnClearData()
    {
    }
}
