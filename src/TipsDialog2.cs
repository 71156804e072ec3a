/// <summary>
/// The common tips dialog (ZM_Common_01/com_tips) with its relogin button.
/// </summary>
public class TipsDialog2 : UiComponent
{
    public UiButton btn_relog;
    public const string URL = "ui://zmcommon01tips";

    public override void ConstructFromXML(XmlNode xml)
    {
        base.ConstructFromXML(xml);

        btn_relog = (UiButton)GetChild("btn_relog");
    }

    public static TipsDialog2 CreateInstance()
    {
        return (TipsDialog2)ObjectFactory.CreateObject("ZM_Common_01", "com_tips");
    }
}
