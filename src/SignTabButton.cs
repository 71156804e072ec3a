/// <summary>
/// Sign-in tab button. BottomPanel holds it at child 4. Its cont_tab controller has the named
/// values normal (0) and select (1).
/// </summary>
public class SignTabButton : UiButton
{
    public int _Tab_normal = 0;
    public int _Tab_select = 1;
    public const int Tab_normal = 0;
    public const int Tab_select = 1;
    public UiController cont_tab;
    public const string URL = "ui://a98xmhwktqjz7";

    public override void ConstructFromXML(XmlNode xml)
    {
        base.ConstructFromXML(xml);

        cont_tab = GetControllerAt(0);
    }

    public static SignTabButton CreateInstance() => (SignTabButton)ObjectFactory.CreateObject("ZM_Tab_19", "btn_sign");
}
