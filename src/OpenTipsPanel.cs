/// <summary>
/// Level-start tips: the levels still needed before a cash-out, shown by transition t0.
/// </summary>
public class OpenTipsPanel : UiComponent
{
    public TextLabel text_level_limit;
    public UiTransition t0;

    public const string URL = "ui://zmcommon01opentips";

    public override void ConstructFromXML(XmlNode xml)
    {
        base.ConstructFromXML(xml);

        text_level_limit = (TextLabel)GetChildAt(1);
        t0 = GetTransitionAt(0);
    }
}
