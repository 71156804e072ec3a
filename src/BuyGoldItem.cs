/// <summary>
/// One row of the gold list. It has an index controller with five named values, 0 to 4, its text
/// labels, a discount group and a nested BuyButton. CreateInstance builds it from the store
/// package.
/// </summary>
public class BuyGoldItem : UiComponent
{
    public int _Index_0 = 0;
    public int _Index_1 = 1;
    public int _Index_2 = 2;
    public int _Index_3 = 3;
    public int _Index_4 = 4;
    public const int Index_0 = 0;
    public const int Index_1 = 1;
    public const int Index_2 = 2;
    public const int Index_3 = 3;
    public const int Index_4 = 4;
    public UiController index;
    public TextLabel off_text;
    public TextLabel content_text;
    public UiGroup discount;
    public TextLabel coin_text;
    public BuyButton btn_buy;
    public TextLabel text_ads;
    public const string URL = "ui://5crzgdh6d3a91";

    public static BuyGoldItem CreateInstance() => (BuyGoldItem)ObjectFactory.CreateObject("ZM_store_17", "buygold_item");

    public override void ConstructFromXML(XmlNode xml)
    {
        base.ConstructFromXML(xml);

        index = GetControllerAt(0);
        // Child 1 is skipped, so the fields start at position 2.
        off_text = (TextLabel)GetChildAt(2);
        content_text = (TextLabel)GetChildAt(3);
        discount = (UiGroup)GetChildAt(4);
        coin_text = (TextLabel)GetChildAt(5);
        // Child 6 is also skipped, so btn_buy sits at 7 and text_ads at 8. Inserting a child
        // earlier in the layout shifts every one of these positions.
        btn_buy = (BuyButton)GetChildAt(7);
        text_ads = (TextLabel)GetChildAt(8);
    }
}
