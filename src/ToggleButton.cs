/// <summary>
/// Button subclass that binds its first controller, on_off, after base construction;
/// ArrowSettingsPanel casts its music and sound children to this type.
/// </summary>
public class ToggleButton : UiButton
{
    public UiController on_off;

    public const string URL = "ui://8rcjs2ucm39de44";

    public static ToggleButton CreateInstance()
    {
        return (ToggleButton)ObjectFactory.CreateObject("ZM_Setting_07", "btn_on_off");
    }

    public override void ConstructFromXML(XmlNode xml)
    {
        base.ConstructFromXML(xml);

        on_off = GetControllerAt(0);
    }
}
