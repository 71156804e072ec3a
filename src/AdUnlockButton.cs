/// <summary>
/// Button for the btn_unlock_ad item in LG_secretAlbums that, once loaded, stores two controllers
/// and three text children found by position.
/// </summary>
public class AdUnlockButton : UiButton
{
    public UiController can_buy;
    public UiController CD;
    public TextLabel ads;
    public TextLabel text_rec;
    public TextLabel watch_cd;

    public const string URL = "ui://t5s0mx99pjnn21";

    public AdUnlockButton()
    {
    }

    public static AdUnlockButton CreateInstance()
    {
        return (AdUnlockButton)ObjectFactory.CreateObject("LG_secretAlbums", "btn_unlock_ad");
    }

    public override void ConstructFromXML(XmlNode xml)
    {
        base.ConstructFromXML(xml);

        can_buy = GetControllerAt(0);
        CD = GetControllerAt(1);
        // Child slots 0 and 2 are not kept; a child of another type at slots 1, 3 or 4 makes the
        // cast throw.
        ads = (TextLabel)GetChildAt(1);
        text_rec = (TextLabel)GetChildAt(3);
        watch_cd = (TextLabel)GetChildAt(4);
    }
}
