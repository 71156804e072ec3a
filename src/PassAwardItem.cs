/// <summary>
/// Award item that, after base construction, binds two controllers by index and then an image
/// loader, a number label and a claim button from children 2 to 4.
/// </summary>
public class PassAwardItem : UiComponent
{
    /// <summary>
    /// Controller at index 0, matched by the Type_ constants 0 and 1.
    /// </summary>
    public UiController type;
    public const int Type_0 = 0;
    public int _Type_0 = 0;
    public const int Type_1 = 1;
    public int _Type_1 = 1;
    /// <summary>
    /// Controller at index 1, matched by the State_ constants 0 to 4.
    /// </summary>
    public UiController state;
    public const int State_0 = 0;
    public int _State_0 = 0;
    public const int State_1 = 1;
    public int _State_1 = 1;
    public const int State_2 = 2;
    public int _State_2 = 2;
    public const int State_3 = 3;
    public int _State_3 = 3;
    public const int State_4 = 4;
    public int _State_4 = 4;
    public ImageLoader item_loader;
    public TextLabel number_text;
    public UiButton btn_claim;

    /// <summary>
    /// The casts in PassSlotItem succeed only if their children 4 and 5 were created as this type.
    /// </summary>
    public const string URL = "ui://wyu9msxws27hz";

    public static PassAwardItem CreateInstance()
    {
        return (PassAwardItem)ObjectFactory.CreateObject("ZM_Pass_14", "com_item_award");
    }

    public override void ConstructFromXML(XmlNode xml)
    {
        base.ConstructFromXML(xml);

        type = GetControllerAt(0);
        state = GetControllerAt(1);
        item_loader = (ImageLoader)GetChildAt(2);
        number_text = (TextLabel)GetChildAt(3);
        btn_claim = (UiButton)GetChildAt(4);
    }
}
