/// <summary>
/// Button subclass that binds a gold label at child 1 after base construction, and repeats the four
/// button state numbers 0 to 3 as constants and fields.
/// </summary>
public class GoldBuyButton : UiButton
{
    public TextLabel text_gold;
    public const int Button_up = 0;
    public int _Button_up = 0;
    public const int Button_down = 1;
    public int _Button_down = 1;
    public const int Button_over = 2;
    public int _Button_over = 2;
    public const int Button_selectedOver = 3;
    public int _Button_selectedOver = 3;

    /// <summary>
    /// PropBinder registers this address, so the gold buttons that PropChoosePopup and PropPanel
    /// cast from their children are created as this type.
    /// </summary>
    public const string URL = "ui://ig55ss7kq8uce";

    public static GoldBuyButton CreateInstance()
    {
        return (GoldBuyButton)ObjectFactory.CreateObject("ZM_Prop_09", "btn_goldBuy");
    }

    public override void ConstructFromXML(XmlNode xml)
    {
        base.ConstructFromXML(xml);

        text_gold = (TextLabel)GetChildAt(1);
    }
}
