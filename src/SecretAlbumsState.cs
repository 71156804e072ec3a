/// <summary>
/// 秘密相册 Model
/// </summary>
public class SecretAlbumsState : ModelBase
{
    /// <summary>
    /// All state hooks are empty; the gallery keeps no model state here.
    /// </summary>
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
