public class SettingModel : ModelBase
{
    protected override void OnClearData()
    {
    }

    protected override void OnLoadData()
    {
    }
}
