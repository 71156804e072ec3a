/// <summary>
/// Album purchase panel that offers several unlock buttons: pay, gold, an AdUnlockButton for
/// watching an ad, and VIP. Three controllers select the pay type and the VIP display. The base XML
/// load must finish before the controllers and children are bound by position.
/// </summary>
public class AlbumPayWindow : UiComponent {
    public static AlbumPayWindow CreateWithKeysB() {
        return (AlbumPayWindow)ObjectFactory.CreateObject("P6Ts5cvFvawPDqGQlGv5mqgsjLa3/iSkTDCDweMINWs=", "Bh/DN63aBp6WuOLtgTka68MVuT5M299BgEeYmkH7yAY=");
    }
    public AlbumPayWindow() {
    }
    public static AlbumPayWindow CreateWithKeysA() {
        return (AlbumPayWindow)ObjectFactory.CreateObject("N9XGAj7fXRZk/VWvZQ1o7uK6OHSIlIYJhT1PuKy49GA=", "tKB5gyR68ZrAWc3SDNqeEngzCA02aTKjTrx8AZCkaqs=");
    }
    public static AlbumPayWindow CreateWithKeysC() {
        return (AlbumPayWindow)ObjectFactory.CreateObject("9PrEk+TJaMmdsy7GtP2rnjxAea/mKktu1jRn/e8KHO8=", "IcgX39l+k2qgRJm2A9yav9FjU2Tx/CPKrla9r2Fq2ZI=");
    }
    public UiController pay_type;
    public UiController vip;
    public UiController has_vip;
    public UiList list;
    public UiButton btn_close;
    public TextLabel old_price;
    public UiButton btn_pay;
    public UiButton btn_gold;
    public AdUnlockButton btn_watch;
    public UiButton btn_vip;
    public const string URL = "ui://t5s0mx99cv0eb";
    public override void ConstructFromXML(XmlNode xml) {
        base.ConstructFromXML(xml);
        // GetControllerAt picks by index alone, so swapping two controllers in the layout swaps
        // what pay_type, vip and has_vip refer to, without any error.
        pay_type = GetControllerAt(0);
        vip = GetControllerAt(1);
        has_vip = GetControllerAt(2);
        list = (UiList)GetChildAt(1);
        btn_close = (UiButton)GetChildAt(2);
        old_price = (TextLabel)GetChildAt(3);
        btn_pay = (UiButton)GetChildAt(5);
        btn_gold = (UiButton)GetChildAt(6);
        // This is the only subclass cast in this window, so AlbumBinder must have mapped
        // AdUnlockButton before the window is built.
        btn_watch = (AdUnlockButton)GetChildAt(7);
        btn_vip = (UiButton)GetChildAt(8);
    }
    public static AlbumPayWindow CreateInstance() {
        return (AlbumPayWindow)ObjectFactory.CreateObject("LG_secretAlbums", "com_scAlbumPreview");
    }
}
