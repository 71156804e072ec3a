/// <summary>
/// One broadcast line: the text, the effect holder behind it and a button over it.
/// </summary>
public class BroadcastTextPanel : UiComponent
{
    public AnimBase bg_panel;
    public TextLabel cast_text;
    public UiButton btn_broad;

    public const string URL = "ui://zmcommon01broadtext";

    public override void ConstructFromXML(XmlNode xml)
    {
        base.ConstructFromXML(xml);

        bg_panel = (AnimBase)GetChildAt(0);
        cast_text = (TextLabel)GetChildAt(1);
        btn_broad = (UiButton)GetChildAt(2);
    }
}
