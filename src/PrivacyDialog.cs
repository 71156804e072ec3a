/// <summary>
/// Dialog that binds one controller and four children (a close button, a text list, a tips label
/// and a title) at indices 1 to 4.
/// </summary>
public class PrivacyDialog : UiComponent
{
    /// <summary>
    /// Controller at index 0; Show_privacy is 0 and Show_credits is 1.
    /// </summary>
    public UiController show;
    public UiButton btn_close;
    public UiList text_list;
    public TextLabel text_tips;
    public TextLabel title;
    public const int Show_privacy = 0;
    public int _Show_privacy = 0;
    public const int Show_credits = 1;
    public int _Show_credits = 1;

    /// <summary>
    /// PrivacyBinder registers this address so that matching items are built as this type.
    /// </summary>
    public const string URL = "ui://i1rpsfynq8uc0";

    public static PrivacyDialog CreateInstance()
    {
        return (PrivacyDialog)ObjectFactory.CreateObject("ZM_Privacy_24", "com_privacy");
    }

    public override void ConstructFromXML(XmlNode xml)
    {
        base.ConstructFromXML(xml);

        show = GetControllerAt(0);
        btn_close = (UiButton)GetChildAt(1);
        text_list = (UiList)GetChildAt(2);
        text_tips = (TextLabel)GetChildAt(3);
        title = (TextLabel)GetChildAt(4);
    }
}
