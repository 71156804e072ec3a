/// <summary>
/// Loads localized text when the model loads; unloading does nothing.
/// </summary>
public class LanguageModel : ModelBase
{
    protected override void OnUnloadModel()
    {
    }

    protected override void OnLoadModel()
    {
        Localization.LoadLocalizedText();
    }
}
