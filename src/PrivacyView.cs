/// <summary>
/// Binds child 0 as rich text after the base construction. LoginPage embeds this component as its
/// child 1.
/// </summary>
public class PrivacyView : UiComponent {
    public RichTextBase text_privacy_user;
    public const string URL = "ui://8u2p5uv6opwg8";
    public static PrivacyView CreateInstance() { return (PrivacyView)ObjectFactory.CreateObject("ZM_Login_05", "com_login_privacy"); }
    public static PrivacyView CreatePrivacyViewB() { return (PrivacyView)ObjectFactory.CreateObject("WUq2d1voZvkBzGRgy0fFgCcsn0mCDnhiS7DN3vszwKA=", "eyV8VLdErmPk95ZbziNRxA+rklim2ORK0lMrqxqI/c0="); }
    public static PrivacyView CreatePrivacyViewA() { return (PrivacyView)ObjectFactory.CreateObject("xOSmy3DJ4307ZYp4HJQnXgnOT6Fn+aNAMYFjGANIXPk=", "yE8KP6r4nuKv2mpzWtK2vwNMEbmuLKTKQWaa7mXLevI="); }

    public override void ConstructFromXML(XmlNode xml) {
        base.ConstructFromXML(xml);
        // The cast throws InvalidCastException if child 0 is not a RichTextBase.
        text_privacy_user = (RichTextBase)GetChildAt(0);
    }
}
