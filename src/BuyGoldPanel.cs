/// <summary>
/// Gold purchase panel. It has a pay_type controller, where Pay_type_ad is 0 and Pay_type_max is 1,
/// plus a gold_list list, header and top-gold buttons, an ad-count label, a WatchAdButton2 and a
/// close button, all bound by position after XML construction.
/// </summary>
public class BuyGoldPanel : UiComponent
{
    public int _Pay_type_ad = 0;
    public int _Pay_type_max = 1;
    public const int Pay_type_ad = 0;
    public const int Pay_type_max = 1;
    public UiController pay_type;
    public UiButton com_head;
    public UiList gold_list;
    public UiButton top_gold;
    public TextLabel text_my_ads;
    public WatchAdButton2 btn_watch;
    public UiButton btn_close;
    public const string URL = "ui://5crzgdh6d3a92";

    public override void ConstructFromXML(XmlNode xml)
    {
        base.ConstructFromXML(xml);

        pay_type = GetControllerAt(0);
        com_head = (UiButton)GetChildAt(1);
        gold_list = (UiList)GetChildAt(2);
        top_gold = (UiButton)GetChildAt(3);
        // Child 4 is not kept, so the text label is child 5, the watch button child 6 and the
        // close button child 7.
        text_my_ads = (TextLabel)GetChildAt(5);
        btn_watch = (WatchAdButton2)GetChildAt(6);
        btn_close = (UiButton)GetChildAt(7);
    }

    public static BuyGoldPanel CreateInstance() => (BuyGoldPanel)ObjectFactory.CreateObject("ZM_store_17", "com_buygold");
}
