/// <summary>
/// Cash balance display with its cash-out button.
/// </summary>
public class MoneyDisplay : UiComponent
{
    public TextLabel text_gold;
    public UiButton btn_ch;

    public const string URL = "ui://zmcommon01money";

    public override void ConstructFromXML(XmlNode xml)
    {
        base.ConstructFromXML(xml);

        text_gold = (TextLabel)GetChildAt(1);
        btn_ch = (UiButton)GetChildAt(2);
    }
}
