/// <summary>
/// 存钱罐 Model
/// </summary>
public class SavingPotState : ModelBase
{
    /// <summary>
    /// No state is kept on enter or exit.
    /// </summary>
    protected override void OnLoadModel()
    {
    }

    protected override void OnUnloadModel()
    {
    }
}
