/// <summary>
/// Secret album detail panel that binds a VIP controller, two download buttons, a loader and a
/// close button. Both download buttons are cast only to UiButton, so any button subclass created
/// for those children passes the cast.
/// </summary>
public class SecretDetailWindow : UiComponent {
    public static SecretDetailWindow CreateInstance() {
        return (SecretDetailWindow)ObjectFactory.CreateObject("LG_secretAlbums", "com_secretDetail");
    }
    public SecretDetailWindow() {
    }
    public UiController is_vip;
    public UiButton btn_download;
    public UiComponent com_loader;
    public UiButton btn_close;
    public UiButton btn_download_coin;
    public const string URL = "ui://t5s0mx99pjnn1n";
    public override void ConstructFromXML(XmlNode xml) {
        base.ConstructFromXML(xml);
        is_vip = GetControllerAt(0);
        btn_download = (UiButton)GetChildAt(0);
        com_loader = (UiComponent)GetChildAt(2);
        btn_close = (UiButton)GetChildAt(4);
        btn_download_coin = (UiButton)GetChildAt(5);
    }
}
