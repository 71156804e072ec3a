/// <summary>
/// Settings sub-menu button. It keeps only its menus controller, for which no named values are
/// declared here.
/// </summary>
public class SettingSubMenuButton : UiButton
{
    public UiController menus;
    public const string URL = "ui://8rcjs2ucm39de43";

    public static SettingSubMenuButton CreateInstance() => (SettingSubMenuButton)ObjectFactory.CreateObject("ZM_Setting_07", "btn_menu1");

    public override void ConstructFromXML(XmlNode xml)
    {
        base.ConstructFromXML(xml);

        menus = GetControllerAt(0);
    }
}
