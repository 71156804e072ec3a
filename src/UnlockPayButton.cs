/// <summary>
/// Button for btn_unlock in LG_secretAlbums; loading it keeps controller 0 in pay_type, leaving
/// other code to read or set it.
/// </summary>
public class UnlockPayButton : UiButton
{
    public UiController pay_type;

    public const string URL = "ui://t5s0mx99q9py16";

    public override void ConstructFromXML(XmlNode xml)
    {
        base.ConstructFromXML(xml);

        pay_type = GetControllerAt(0);
    }

    public static UnlockPayButton CreateInstance()
    {
        return (UnlockPayButton)ObjectFactory.CreateObject("LG_secretAlbums", "btn_unlock");
    }

    public UnlockPayButton()
    {
    }
}
