public class LanguageModel : ModelBase
{
    protected override void OnClearData()
    {
    }

    protected override void OnLoadData()
    {
    }
}
