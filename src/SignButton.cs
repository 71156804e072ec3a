/// <summary>
/// Button whose child 1 image is bound after the base construction; HallView holds one at its child
/// 28.
/// </summary>
public class SignButton : UiButton {
    public UiImage red;
    public const string URL = "ui://gytj501cwgo41d";
    public static SignButton CreateInstance() { return (SignButton)ObjectFactory.CreateObject("ZM_Lobby_03", "btn_sign"); }

    public override void ConstructFromXML(XmlNode xml) {
        base.ConstructFromXML(xml);
        red = (UiImage)GetChildAt(1);
    }
}
