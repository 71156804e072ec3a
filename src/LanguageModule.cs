/// <summary>
/// Exposes the bound module through the static Instance, set on UI bind and cleared on unbind.
/// </summary>
public class LanguageModule : ModuleBase
{
    private LanguageModel languageModel;

    public static LanguageModule Instance { get; private set; }

    protected override void OnBindUI()
    {
        Instance = this;
    }

    protected override void OnUnbindUI()
    {
        Instance = null;
    }

}
