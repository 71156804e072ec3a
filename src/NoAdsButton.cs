/// <summary>
/// Lobby button for the lucky pack or remove-ads offer; one image per offer and two transitions.
/// </summary>
public class NoAdsButton : UiButton
{
    public UiImage img_pack;
    public UiImage img_ad;
    public UiTransition MainTransition;
    public UiTransition SecondaryTransition;

    public const string URL = "ui://zmcommon01noads";

    public override void ConstructFromXML(XmlNode xml)
    {
        base.ConstructFromXML(xml);

        img_pack = (UiImage)GetChildAt(1);
        img_ad = (UiImage)GetChildAt(2);
        MainTransition = GetTransitionAt(0);
        SecondaryTransition = GetTransitionAt(1);
    }
}
