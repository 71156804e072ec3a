/// <summary>
/// Player head button: the avatar (child 0) and the VIP badge loader (child 1).
/// </summary>
public class HeadButton : UiButton
{
    public ChatAvatarButton head;
    public ImageLoader vip_loader;

    public const string URL = "ui://c9mmg3dxheadbtn";

    public override void ConstructFromXML(XmlNode xml)
    {
        base.ConstructFromXML(xml);

        head = (ChatAvatarButton)GetChildAt(0);
        vip_loader = (ImageLoader)GetChildAt(1);
    }
}
