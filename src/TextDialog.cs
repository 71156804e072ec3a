/// <summary>
/// Text dialog whose only bound field is the label at child 0, read after base construction;
/// PrivacyBinder registers its URL.
/// </summary>
public class TextDialog : UiComponent
{
    public TextLabel content;

    public const string URL = "ui://i1rpsfynq8uc2";

    public static TextDialog CreateInstance()
    {
        return (TextDialog)ObjectFactory.CreateObject("ZM_Privacy_24", "com_text");
    }

    public override void ConstructFromXML(XmlNode xml)
    {
        base.ConstructFromXML(xml);

        content = (TextLabel)GetChildAt(0);
    }
}
