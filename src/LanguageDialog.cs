/// <summary>
/// Wraps a language dialog whose list and close button are bound from children 1 and 3 once the
/// base has constructed the children; SettingsBinder registers its URL.
/// </summary>
public class LanguageDialog : UiComponent
{
    public UiList list;
    public UiButton btn_close;

    public const string URL = "ui://8rcjs2uce4zue3b";

    public static LanguageDialog CreateInstance()
    {
        return (LanguageDialog)ObjectFactory.CreateObject("ZM_Setting_07", "com_language");
    }

    public override void ConstructFromXML(XmlNode xml)
    {
        base.ConstructFromXML(xml);

        list = (UiList)GetChildAt(1);
        btn_close = (UiButton)GetChildAt(3);
    }
}
