/// <summary>
/// Binds two controllers and seven children of the purchase screen. Child 3 is cast to PicView,
/// which binds its own image loader, so that child needs PicView to be produced for it. Pay_type
/// constants name pages 0 and 1, the same values PayTypes declares.
/// </summary>
public class PayView : UiComponent {
    /// <summary>
    /// Controller index 0; its pages are named by Pay_type_ad and Pay_type_max.
    /// </summary>
    public UiController pay_type;
    public UiController gift_switch;
    public PicView loader;
    public UiButton btn_close;
    public TextLabel text_allgold;
    public UiButton btn_buypass;
    public TextLabel tips;
    public TextLabel ads;
    public UiButton btn_max_pay;
    /// <summary>
    /// Instance copy of Pay_type_ad, 0 by the int default.
    /// </summary>
    public int _Pay_type_ad;
    public int _Pay_type_max = 1;
    public const string URL = "ui://5gv9hkgsd3a91";
    public static PayView CreateInstance() { return (PayView)ObjectFactory.CreateObject("ZM_Pack_16", "com_passunlock"); }
    public static PayView CreatePayViewD() { return (PayView)ObjectFactory.CreateObject("DfIgET7ni1Xv1kQNWdGYaV1SSpv3B1VjJbuVHhN+hLg=", "SvYpSdL/QBr9yRbaxKRKB1Ct8fCDI9gFnL3rg1FtQnA="); }
    public static PayView CreatePayViewB() { return (PayView)ObjectFactory.CreateObject("yMTfvXW+FBri5hr4jOqdVZOAvZ7LFiAH1F1u0UwkFg0=", "BmzYX20HKs7HhgjGNjvzEX4BiR8GsAiypNjpF09Dzb4="); }
    public static PayView CreatePayViewA() { return (PayView)ObjectFactory.CreateObject("pkrzZJ+IL8xP+bXioXIOi/WoqgXwqcLJ40Wj2l+USIg=", "63gEyy26yoqT043qCHP60nYWjKKqYhz9hymBWuVUbLo="); }
    public static PayView CreatePayViewC() { return (PayView)ObjectFactory.CreateObject("i8Nip0+XXhIwnS3we56BcI7NZYyTNScdI6wUE73IkIY=", "pog54ehfARaT3VOFqxUhH2oSw5/d475Vm0WEooJLVWc="); }

    public override void ConstructFromXML(XmlNode xml) {
        base.ConstructFromXML(xml);
        pay_type = GetControllerAt(0);
        gift_switch = GetControllerAt(1);
        // Children 0 to 2, 5 and 6 are skipped; only children 3, 4 and 7 to 11 are bound.
        loader = (PicView)GetChildAt(3);
        btn_close = (UiButton)GetChildAt(4);
        text_allgold = (TextLabel)GetChildAt(7);
        btn_buypass = (UiButton)GetChildAt(8);
        tips = (TextLabel)GetChildAt(9);
        ads = (TextLabel)GetChildAt(10);
        btn_max_pay = (UiButton)GetChildAt(11);
    }
    /// <summary>
    /// Equal to PayTypes.Pay_type_ad and Pay_type_max, but declared separately, so changing one
    /// class does not change the other.
    /// </summary>
    public const int Pay_type_ad = 0;
    public const int Pay_type_max = 1;
}
