/// <summary>
/// Store purchase button. After XML construction it keeps its can_buy and index controllers and its
/// text label. Can_buy_0 and Can_buy_1 name the values 0 and 1.
/// </summary>
public class BuyButton : UiButton
{
    public int _Can_buy_0 = 0;
    public int _Can_buy_1 = 1;
    public const int Can_buy_0 = 0;
    public const int Can_buy_1 = 1;
    public UiController can_buy;
    public UiController index;
    public TextLabel btn_text;
    public const string URL = "ui://5crzgdh6d3a90";

    public override void ConstructFromXML(XmlNode xml)
    {
        base.ConstructFromXML(xml);

        can_buy = GetControllerAt(0);
        index = GetControllerAt(1);
        // Children 0 and 1 are not kept. If child 2 is not a TextLabel, the cast throws.
        btn_text = (TextLabel)GetChildAt(2);
    }

    public static BuyButton CreateInstance() => (BuyButton)ObjectFactory.CreateObject("ZM_store_17", "btn_buy");
}
