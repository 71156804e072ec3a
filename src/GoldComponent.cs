/// <summary>
/// Coin counter button. The state controller marks free coins to claim (page 2) on the lobby.
/// </summary>
public class GoldComponent : UiButton
{
    public UiController state;
    public TextLabel text_gold;

    public const string URL = "ui://zmcommon01gold";

    public override void ConstructFromXML(XmlNode xml)
    {
        base.ConstructFromXML(xml);

        state = GetControllerAt(0);
        text_gold = (TextLabel)GetChildAt(1);
    }
}
