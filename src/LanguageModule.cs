public class LanguageModule : ModuleBase
{
    private LanguageModel languageModel;

    public static LanguageModule Instance { get; private set; }

    protected override void OnCreate()
    {
        Instance = this;
    }

    protected override void OnDestroy()
    {
        Instance = null;
    }

}
