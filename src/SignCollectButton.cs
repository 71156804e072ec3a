/// <summary>
/// Sign-in collect button. It keeps only its state controller, and SignInPanel holds it at child
/// 21.
/// </summary>
public class SignCollectButton : UiButton
{
    public UiController state;
    public const string URL = "ui://8ihaqs6ipvmy1e";

    public override void ConstructFromXML(XmlNode xml)
    {
        base.ConstructFromXML(xml);

        state = GetControllerAt(0);
    }

    public static SignCollectButton CreateInstance() => (SignCollectButton)ObjectFactory.CreateObject("ZM_Sign_06", "btn_collect");
}
