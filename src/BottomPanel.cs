/// <summary>
/// Bottom tab bar: once the base class has built it from XML, its mail, main, options and sign-in
/// tab buttons are taken from child positions 1 to 4. CreateInstance builds one from its package
/// and item names.
/// </summary>
public class BottomPanel : UiComponent
{
    public MailTabButton btn_mail;
    public MainTabButton btn_main;
    public OptionsTabButton btn_options;
    public SignTabButton btn_signin;
    public const string URL = "ui://a98xmhwktqjz1e";

    public static BottomPanel CreateInstance() => (BottomPanel)ObjectFactory.CreateObject("ZM_Tab_19", "com_bottom_panel");

    public override void ConstructFromXML(XmlNode xml)
    {
        base.ConstructFromXML(xml);

        btn_mail = (MailTabButton)GetChildAt(1);
        btn_main = (MainTabButton)GetChildAt(2);
        btn_options = (OptionsTabButton)GetChildAt(3);
        // Each explicit cast throws if that child is some other type. Child 0 is not kept.
        btn_signin = (SignTabButton)GetChildAt(4);
    }
}
