/// <summary>
/// Language entry button. It keeps its select controller and its name label, which is child 3.
/// Children 0 to 2 are not kept.
/// </summary>
public class LanguageButton : UiButton
{
    public UiController select;
    public TextLabel lab_name;
    public const string URL = "ui://8rcjs2uce4zue3e";

    public static LanguageButton CreateInstance() => (LanguageButton)ObjectFactory.CreateObject("ZM_Setting_07", "btn_language");

    public override void ConstructFromXML(XmlNode xml)
    {
        base.ConstructFromXML(xml);

        select = GetControllerAt(0);
        lab_name = (TextLabel)GetChildAt(3);
    }
}
