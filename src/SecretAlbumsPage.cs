using SELSALIO;

/// <summary>
/// State hooks are empty; this model holds no state.
/// </summary>
public class SecretAlbumsPage : ModelBase
{
    protected override void OnStateEnter()
    {
    }

    protected override void OnStateExit()
    {
    }

    protected override void OnStateUpdate()
    {
    }

    protected override void OnStateReset()
    {
    }
}
