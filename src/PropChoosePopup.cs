/// <summary>
/// Prop choice popup that binds a state controller and five children by index after base
/// construction.
/// </summary>
public class PropChoosePopup : UiComponent
{
    /// <summary>
    /// State_all_ (0), State_gold (1) and State_ad (2) are the named values of the state controller
    /// bound below.
    /// </summary>
    public const int State_all_ = 0;
    public int _State_all_ = 0;
    public UiController state;
    public UiButton btn_close;
    /// <summary>
    /// Cast from child 2, so that child must be created as GoldBuyButton, which PropBinder's
    /// registration arranges.
    /// </summary>
    public GoldBuyButton btn_gold_buy;
    public UiButton btn_thanks;
    public UiButton btn_ad;
    public TextLabel title;
    public const int State_gold = 1;
    public int _State_gold = 1;
    public const int State_ad = 2;
    public int _State_ad = 2;

    public const string URL = "ui://ig55ss7kq8uc0";

    public static PropChoosePopup CreateInstance()
    {
        return (PropChoosePopup)ObjectFactory.CreateObject("ZM_Prop_09", "com_choose");
    }

    public override void ConstructFromXML(XmlNode xml)
    {
        base.ConstructFromXML(xml);

        state = GetControllerAt(0);
        btn_close = (UiButton)GetChildAt(1);
        btn_gold_buy = (GoldBuyButton)GetChildAt(2);
        btn_thanks = (UiButton)GetChildAt(3);
        btn_ad = (UiButton)GetChildAt(4);
        title = (TextLabel)GetChildAt(5);
    }
}
