/// <summary>
/// Button binding an animation host at child 1; LoginPage holds one at its child 0.
/// </summary>
public class StartButton : UiButton {
    public AnimBase anim;
    public const string URL = "ui://8u2p5uv6sebx7";

    public override void ConstructFromXML(XmlNode xml) {
        base.ConstructFromXML(xml);
        // Child 0 is not bound; the animation host must remain at index 1 for this cast.
        anim = (AnimBase)GetChildAt(1);
    }
    public static StartButton CreateInstance() { return (StartButton)ObjectFactory.CreateObject("ZM_Login_05", "btn_start"); }
    public static StartButton CreateStartButtonA() { return (StartButton)ObjectFactory.CreateObject("2Mye9rU6b+i5p/XDb2Fiee/EZgqglW/kx+qdPJZZZwU=", "kyFyn5zxuD8zZ+7RKXxMA4f5WY3gHLtDXLouy50yUl8="); }
    public static StartButton CreateStartButtonB() { return (StartButton)ObjectFactory.CreateObject("vqgQuCcfgyfUSxa0ov5cPJbxW2BCfuyszrTWMeCt8D0=", "6AMIpgEnCaK5TLp8Sms75215o1CoeR9AvGTqc0hSRyc="); }
}
