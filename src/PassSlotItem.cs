/// <summary>
/// Pass slot that pairs a free and a paid PassAwardItem, taken from children 4 and 5, with an index
/// label, a state controller and a full/empty controller.
/// </summary>
public class PassSlotItem : UiComponent
{
    public UiController state;
    public const int State_0 = 0;
    public int _State_0 = 0;
    public const int State_1 = 1;
    public int _State_1 = 1;
    public const int State_2 = 2;
    public int _State_2 = 2;
    public const int State_3 = 3;
    public int _State_3 = 3;
    /// <summary>
    /// Controller at index 1: Is_full_empty is 0 and Is_full_full is 1.
    /// </summary>
    public UiController is_full;
    public const int Is_full_empty = 0;
    public int _Is_full_empty = 0;
    public const int Is_full_full = 1;
    public int _Is_full_full = 1;
    public TextLabel index_text;
    /// <summary>
    /// Both award items are cast from children, so those children must be built as PassAwardItem or
    /// construction throws.
    /// </summary>
    public PassAwardItem free_item;
    public PassAwardItem pay_item;

    public const string URL = "ui://wyu9msxws27hy";

    public static PassSlotItem CreateInstance()
    {
        return (PassSlotItem)ObjectFactory.CreateObject("ZM_Pass_14", "com_pass_item");
    }

    public override void ConstructFromXML(XmlNode xml)
    {
        base.ConstructFromXML(xml);

        state = GetControllerAt(0);
        is_full = GetControllerAt(1);
        index_text = (TextLabel)GetChildAt(3);
        free_item = (PassAwardItem)GetChildAt(4);
        pay_item = (PassAwardItem)GetChildAt(5);
    }
}
