/// <summary>Model: statement model.</summary>
public class StatementViewModel : ModelBase
{
    protected override void OnModelLoad()
    {
    }

    protected override void OnModelSave()
    {
    }

    protected override void OnModelReset()
    {
    }

    protected override void OnModelDispose()
    {
    }
}
