/// <summary>Model: statement model.</summary>
public class StatementViewModel : ModelBase
{
    /// <summary>
    /// All four lifecycle hooks are empty, so this model holds and loads no data.
    /// </summary>
    protected override void OnLoadModel()
    {
    }

    protected override void OnUnloadModel()
    {
    }

    protected override void OnInitModel()
    {
    }

    protected override void OnDisposeModel()
    {
    }
}
