/// <summary>
/// 秘密相册 Model
/// </summary>
public class SecretAlbumsState : ModelBase
{
    /// <summary>
    /// All four lifecycle overrides are empty, so this model adds no work to ModelBase.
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
