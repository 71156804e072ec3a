/// <summary>
/// Prop panel that binds a controller named prop and four children at indices 2 and 7 to 9; the
/// other children are left unbound.
/// </summary>
public class PropPanel : UiComponent
{
    /// <summary>
    /// Prop_out (0), Prop_back (1) and Prop_refresh (2) name the values for the prop controller.
    /// </summary>
    public const int Prop_out = 0;
    public int _Prop_out = 0;
    public UiController prop;
    public TextLabel title;
    public TextLabel title1;
    /// <summary>
    /// Cast from child 8 as GoldBuyButton, which relies on PropBinder having registered that type.
    /// </summary>
    public GoldBuyButton btn_buy;
    public UiButton btn_back;
    public const int Prop_back = 1;
    public int _Prop_back = 1;
    public const int Prop_refresh = 2;
    public int _Prop_refresh = 2;

    public const string URL = "ui://ig55ss7kq8ucg";

    public static PropPanel CreateInstance()
    {
        return (PropPanel)ObjectFactory.CreateObject("ZM_Prop_09", "com_prop");
    }

    public override void ConstructFromXML(XmlNode xml)
    {
        base.ConstructFromXML(xml);

        prop = GetControllerAt(0);
        title = (TextLabel)GetChildAt(2);
        title1 = (TextLabel)GetChildAt(7);
        btn_buy = (GoldBuyButton)GetChildAt(8);
        btn_back = (UiButton)GetChildAt(9);
    }
}
