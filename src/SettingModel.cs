/// <summary>
/// Model with empty load and unload hooks that holds no data.
/// </summary>
public class SettingModel : ModelBase
{
    protected override void OnUnloadModel()
    {
    }

    protected override void OnLoadModel()
    {
    }
}
