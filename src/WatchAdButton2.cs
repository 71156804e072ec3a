/// <summary>
/// Watch-ad button in the store. Its can_buy controller has the named values can (0) and cd (1),
/// and it keeps two text labels at children 1 and 2. BuyGoldPanel holds it at child 6.
/// </summary>
public class WatchAdButton2 : UiButton
{
    public int _Can_buy_can = 0;
    public int _Can_buy_cd = 1;
    public const int Can_buy_can = 0;
    public const int Can_buy_cd = 1;
    public UiController can_buy;
    public TextLabel btn_text;
    public TextLabel watch;
    public const string URL = "ui://5crzgdh6re5l1o";

    public static WatchAdButton2 CreateInstance() => (WatchAdButton2)ObjectFactory.CreateObject("ZM_store_17", "btn_watchAd1");

    public override void ConstructFromXML(XmlNode xml)
    {
        base.ConstructFromXML(xml);

        can_buy = GetControllerAt(0);
        btn_text = (TextLabel)GetChildAt(1);
        watch = (TextLabel)GetChildAt(2);
    }
}
