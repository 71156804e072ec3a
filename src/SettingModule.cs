public class SettingModule : ModuleBase
{
    private SettingModel settingModel;

    public static SettingModule Instance { get; private set; }

    protected override void OnCreate()
    {
        Instance = this;
    }

    protected override void OnDestroy()
    {
        Instance = null;
    }
}
