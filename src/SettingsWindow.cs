/// <summary>
/// Main settings window that, after base construction, binds two controllers and sixteen children
/// at indices 2 to 17 in order. Several children are cast to specialised types: SoundToggleButton,
/// MusicToggleButton, SettingMenuButton, NameEditField and HeadSettingButton. All of these are
/// registered in SettingsBinder, so that binder has to run before the window is created.
/// </summary>
public class SettingsWindow : UiComponent
{
    public UiController gift_switch;
    /// <summary>
    /// Neither this controller nor gift_switch has named value constants.
    /// </summary>
    public UiController isHall;
    public UiButton btn_back;
    public SoundToggleButton btn_sound;
    public MusicToggleButton btn_music;
    public SettingMenuButton btn_privacy;
    public SettingMenuButton btn_terms;
    public SettingMenuButton btn_official;
    public SettingMenuButton btn_restore;
    public TextLabel text_uid;
    public TextLabel text_version;
    public TextLabel title;
    public UiButton com_gold;
    public SettingMenuButton btn_us;
    public UiButton btn_back_home;
    public SettingMenuButton btn_language;
    public NameEditField edit_name;
    public HeadSettingButton btn_head;

    public const string URL = "ui://8rcjs2ucsebx10";

    public static SettingsWindow CreateInstance()
    {
        return (SettingsWindow)ObjectFactory.CreateObject("ZM_Setting_07", "com_setting");
    }

    public override void ConstructFromXML(XmlNode xml)
    {
        base.ConstructFromXML(xml);

        // Controllers are read from indices 0 and 1 and children from index 2 onward; children 0
        // and 1 are left unbound.
        gift_switch = GetControllerAt(0);
        isHall = GetControllerAt(1);
        btn_back = (UiButton)GetChildAt(2);
        btn_sound = (SoundToggleButton)GetChildAt(3);
        btn_music = (MusicToggleButton)GetChildAt(4);
        btn_privacy = (SettingMenuButton)GetChildAt(5);
        btn_terms = (SettingMenuButton)GetChildAt(6);
        btn_official = (SettingMenuButton)GetChildAt(7);
        btn_restore = (SettingMenuButton)GetChildAt(8);
        text_uid = (TextLabel)GetChildAt(9);
        text_version = (TextLabel)GetChildAt(10);
        title = (TextLabel)GetChildAt(11);
        com_gold = (UiButton)GetChildAt(12);
        btn_us = (SettingMenuButton)GetChildAt(13);
        btn_back_home = (UiButton)GetChildAt(14);
        btn_language = (SettingMenuButton)GetChildAt(15);
        edit_name = (NameEditField)GetChildAt(16);
        btn_head = (HeadSettingButton)GetChildAt(17);
    }
}
