/// <summary>
/// Lucky gift panel from the LG_LuckyGift package, with fields for gift, gold, refresh and
/// ad-removal labels and buttons. ConstructFromXML reads the base layout, then binds three
/// controllers and the named children by fixed index, from child 7 up to child 40. Two of those
/// children are cast to LuckyGiftPicture, so LuckyGiftBinder must register that type before this
/// window is built.
/// </summary>
public class LuckyGiftWindow : UiComponent {
    public static LuckyGiftWindow CreateWithKeysA() {
        return (LuckyGiftWindow)ObjectFactory.CreateObject("roB0JZQ17uYp5jc8TfAw8Em8Tmg+V/E3lDBrK47QNZA=", "nRxkd0LOREl4P6dx5czyJwTAlOLbmv5XjjyQZMrDWFg=");
    }
    public static LuckyGiftWindow CreateInstance() {
        return (LuckyGiftWindow)ObjectFactory.CreateObject("LG_LuckyGift", "com_lucky");
    }
    public LuckyGiftWindow() {
    }
    public UiController type;
    public UiController pay_type;
    public UiController gift_switch;
    public LuckyGiftPicture lucky_pic;
    public TextLabel tips1;
    public TextLabel text_goldnum;
    public TextLabel text_refreshnum;
    public TextLabel text_outnum;
    public TextLabel text_backnum1;
    public UiButton btn_buypack;
    public UiButton btn_luck_close;
    public UiGroup lucky;
    public UiButton btn_close;
    public LuckyGiftPicture NoAdPicture;
    public TextLabel text_goldnum2;
    public TextLabel text_time;
    public UiButton btn_buyremovead;
    public UiButton btn_buyremovead1;
    public TextLabel tips2;
    public UiGroup ad_panel;
    public TextLabel AdsText;
    public UiButton btn_max_pack;
    public UiButton btn_go_ad;
    public UiButton btn_go_lucky;
    public UiButton btn_max_remove;
    public UiButton gold;
    public const string URL = "ui://8f5ysgjwksdz0";
    public override void ConstructFromXML(XmlNode xml) {
        base.ConstructFromXML(xml);
        // Controllers are taken by position, so type, pay_type and gift_switch depend on the
        // controller order in the layout.
        type = GetControllerAt(0);
        pay_type = GetControllerAt(1);
        gift_switch = GetControllerAt(2);
        // lucky_pic at child 7 and NoAdPicture at child 26 are both cast to LuckyGiftPicture, so
        // both casts fail together if that mapping is missing.
        lucky_pic = (LuckyGiftPicture)GetChildAt(7);
        tips1 = (TextLabel)GetChildAt(9);
        text_goldnum = (TextLabel)GetChildAt(10);
        text_refreshnum = (TextLabel)GetChildAt(11);
        text_outnum = (TextLabel)GetChildAt(12);
        text_backnum1 = (TextLabel)GetChildAt(13);
        // Indices jump from 13 to 18 and from 20 to 23, and those children have no field.
        // Inserting a child anywhere before index 40 shifts every index after it.
        btn_buypack = (UiButton)GetChildAt(18);
        btn_luck_close = (UiButton)GetChildAt(19);
        lucky = (UiGroup)GetChildAt(20);
        btn_close = (UiButton)GetChildAt(23);
        NoAdPicture = (LuckyGiftPicture)GetChildAt(26);
        text_goldnum2 = (TextLabel)GetChildAt(27);
        text_time = (TextLabel)GetChildAt(28);
        btn_buyremovead = (UiButton)GetChildAt(29);
        btn_buyremovead1 = (UiButton)GetChildAt(30);
        tips2 = (TextLabel)GetChildAt(31);
        ad_panel = (UiGroup)GetChildAt(34);
        AdsText = (TextLabel)GetChildAt(35);
        btn_max_pack = (UiButton)GetChildAt(36);
        btn_go_ad = (UiButton)GetChildAt(37);
        btn_go_lucky = (UiButton)GetChildAt(38);
        btn_max_remove = (UiButton)GetChildAt(39);
        gold = (UiButton)GetChildAt(40);
    }
}
