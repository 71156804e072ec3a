/// <summary>
/// Settings menu button. Its menus controller has five named values, 0 to 4, one for each menu
/// entry.
/// </summary>
public class SettingMenuButton : UiButton
{
    public int _Menus_privacy = 0;
    public int _Menus_terms = 1;
    public int _Menus_credits = 2;
    public int _Menus_official = 3;
    public int _Menus_us = 4;
    /// <summary>
    /// The constants mirror the instance fields above. Code that needs these values at compile
    /// time, such as switch cases, can only use the constants.
    /// </summary>
    public const int Menus_privacy = 0;
    public const int Menus_terms = 1;
    public const int Menus_credits = 2;
    public const int Menus_official = 3;
    public const int Menus_us = 4;
    public UiController menus;
    public const string URL = "ui://8rcjs2ucsebx13";

    public override void ConstructFromXML(XmlNode xml)
    {
        base.ConstructFromXML(xml);

        menus = GetControllerAt(0);
    }

    public static SettingMenuButton CreateInstance() => (SettingMenuButton)ObjectFactory.CreateObject("ZM_Setting_07", "btn_menu");
}
