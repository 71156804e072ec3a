/// <summary>
/// Sound on/off button. Its on_off controller has the named values off (0) and on (1), and
/// CreateInstance builds it from the settings package.
/// </summary>
public class SoundToggleButton : UiButton
{
    public int _On_off_off = 0;
    public int _On_off_on = 1;
    public const int On_off_off = 0;
    public const int On_off_on = 1;
    public UiController on_off;
    public const string URL = "ui://8rcjs2ucsebx11";

    public static SoundToggleButton CreateInstance() => (SoundToggleButton)ObjectFactory.CreateObject("ZM_Setting_07", "btn_sound_on_off");

    public override void ConstructFromXML(XmlNode xml)
    {
        base.ConstructFromXML(xml);

        on_off = GetControllerAt(0);
    }
}
