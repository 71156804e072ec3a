/// <summary>
/// Name editing component holding an input field at child 1 and a button at child 2;
/// ArrowSettingsPanel, PersonDialog and SettingsWindow each cast one of their children to this
/// type.
/// </summary>
public class NameEditField : UiComponent
{
    public InputField input;
    public UiButton btn_amend;

    public const string URL = "ui://8rcjs2ucsebxh";

    public static NameEditField CreateInstance()
    {
        return (NameEditField)ObjectFactory.CreateObject("ZM_Setting_07", "com_edit_name");
    }

    public override void ConstructFromXML(XmlNode xml)
    {
        base.ConstructFromXML(xml);

        input = (InputField)GetChildAt(1);
        btn_amend = (UiButton)GetChildAt(2);
    }
}
