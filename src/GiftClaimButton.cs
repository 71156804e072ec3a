/// <summary>
/// Claim button whose is_gift controller switches to the gift layout (page 1).
/// </summary>
public class GiftClaimButton : UiButton
{
    public UiController is_gift;

    public const string URL = "ui://zmcommon01giftclaim";

    public override void ConstructFromXML(XmlNode xml)
    {
        base.ConstructFromXML(xml);

        is_gift = GetControllerAt(0);
    }
}
