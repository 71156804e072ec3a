/// <summary>
/// Wraps a settings panel built from a UI package. CreateInstance asks ObjectFactory for the
/// component by package and item name and casts the result. ConstructFromXML then binds each public
/// field to a child, controller or transition by a fixed index. The fields stay null until
/// ConstructFromXML has run. Each index must match the layout's child order, because a child of
/// another type makes the cast throw InvalidCastException.
/// </summary>
public class ArrowSettingsPanel : UiComponent
{
    public UiTransition show;
    public UiTransition hide;
    public NameEditField edit_name;
    public UiList list;
    public UiButton btn_close;
    public TextLabel text_uid;
    public TextLabel text_version;
    public UiButton head;
    public SettingSubMenuButton btn_official;
    public SettingSubMenuButton btn_privacy;
    public SettingSubMenuButton btn_terms;
    public ToggleButton btn_music;
    public ToggleButton btn_sound;
    public SettingSubMenuButton btn_us;
    public SettingMenuButton btn_restore;
    public UiButton btn_revive;
    public SlideBar speed_slide;
    public TextLabel level_text;
    public UiButton btn_player;

    /// <summary>
    /// Resource address of this component; SettingsBinder passes it to
    /// PackageRegistry.SetPackageItemExtension so that items at this address are built as
    /// ArrowSettingsPanel.
    /// </summary>
    public const string URL = "ui://8rcjs2ucm39de42";

    public static ArrowSettingsPanel CreateInstance()
    {
        return (ArrowSettingsPanel)ObjectFactory.CreateObject("ZM_Setting_07", "com_arrow_setting");
    }

    public override void ConstructFromXML(XmlNode xml)
    {
        // The base call runs first so the children and transitions exist before they are looked up
        // by index below.
        base.ConstructFromXML(xml);

        show = GetTransitionAt(0);
        hide = GetTransitionAt(1);
        // Children 0 to 3, 9 to 11 and 22 to 24 are not bound to any field.
        edit_name = (NameEditField)GetChildAt(4);
        list = (UiList)GetChildAt(5);
        btn_close = (UiButton)GetChildAt(6);
        text_uid = (TextLabel)GetChildAt(7);
        text_version = (TextLabel)GetChildAt(8);
        head = (UiButton)GetChildAt(12);
        btn_official = (SettingSubMenuButton)GetChildAt(13);
        btn_privacy = (SettingSubMenuButton)GetChildAt(14);
        btn_terms = (SettingSubMenuButton)GetChildAt(15);
        btn_music = (ToggleButton)GetChildAt(16);
        btn_sound = (ToggleButton)GetChildAt(17);
        btn_us = (SettingSubMenuButton)GetChildAt(18);
        btn_restore = (SettingMenuButton)GetChildAt(19);
        btn_revive = (UiButton)GetChildAt(20);
        speed_slide = (SlideBar)GetChildAt(21);
        level_text = (TextLabel)GetChildAt(25);
        btn_player = (UiButton)GetChildAt(26);
    }
}
