/*
 * Declares the UI component classes for a three-day gift dialog and registers them with the
 * GartaZa UI package library. Each component's ConstructFromXML calls the base first, then caches
 * controllers and children by fixed index into typed fields. Those casts therefore depend on the
 * order of children in the package layout. Static factory methods build instances through
 * ObjectFactory.CreateObject from a package name and an item name, and cast the result to the
 * calling class. ThreeDaysGiftBinder maps item keys to these classes through PackageRegistry, and
 * the casts in the factories and lookups rely on those mappings being in place before creation.
 * The dialog nests three DayCell children, each with four RewardItem children, plus a
 * BuyPackButton.
 */
using GartaZa;

/// <summary>
/// Holds four page-index constants, 0 to 3, with a matching instance field for each that carries
/// the same value.
/// </summary>
public class ButtonStates3
{
    public const int Button_up = 0;

    public const int Button_down = 1;

    public const int Button_over = 2;

    public const int Button_selectedOver = 3;

    /// <summary>
    /// Left at the int default of 0, which equals Button_up.
    /// </summary>
    public int _Button_up;

    public int _Button_down = 1;

    public int _Button_over = 2;

    public int _Button_selectedOver = 3;
}

public class BuyPackButton : UiButton
{
    /// <summary>
    /// Identifies this component in its package; ThreeDaysGiftBinder.BindAll registers this same
    /// string for BuyPackButton.
    /// </summary>
    public const string URL = "ui://k972hayzd6uiw";

    /// <summary>
    /// Two pairs of 0/1 constants, Buy_state_* and Can_buy_*, each mirrored by an instance field
    /// with the same value.
    /// </summary>
    public const int Buy_state_ad = 0;

    public const int Buy_state_buy = 1;

    public const int Can_buy_can = 0;

    public const int Can_buy_cd = 1;

    public int _Buy_state_ad;

    public int _Buy_state_buy = 1;

    public int _Can_buy_can;

    public int _Can_buy_cd = 1;

    /// <summary>
    /// Filled in ConstructFromXML from controller index 0; can_buy comes from index 1.
    /// </summary>
    public UiController buy_state;

    public TextLabel btn_text;

    public UiController can_buy;

    public TextLabel watch;

    public static BuyPackButton CreateBuyPackButtonB()
    {
        // Passes two literal strings as package and item names; if the created object is not a
        // BuyPackButton, the cast throws InvalidCastException.
        return (BuyPackButton)ObjectFactory.CreateObject("My3erUF5iSDExj0s6sYRC5VDXyRH+bTNbsg1GdoEd4c=", "hk4W20x6LCBk+5wZKGpjPkyDv/H3/105eRE/eENvRb8=");
    }

    public override void ConstructFromXML(XmlNode xml)
    {
        // The base call must run first, because it builds the controllers and children that the
        // index lookups below read.
        base.ConstructFromXML(xml);

        buy_state = GetControllerAt(0);
        can_buy = GetControllerAt(1);
        // Children 0 and 1 are not cached here. Children 2 and 3 must be text labels, or the cast
        // throws during construction.
        btn_text = (TextLabel)GetChildAt(2);
        watch = (TextLabel)GetChildAt(3);
    }

    public static BuyPackButton CreateInstance()
    {
        // Builds the button from the readable package "threeDaysGift" and item "btn_watchAd".
        return (BuyPackButton)ObjectFactory.CreateObject("threeDaysGift", "btn_watchAd");
    }
    public static BuyPackButton CreateBuyPackButtonC()
    {
        return (BuyPackButton)ObjectFactory.CreateObject("bisTecUS5k82B43CEbJYswGKHnMb190PGja9sfgSYlo=", "lDIFFjp4aVqs3qvySQkrJ22Z7Rth4GWXTgRej1U1ViQ=");
    }
}

/// <summary>
/// A single day entry in the gift dialog, with a state controller, a day controller, four reward
/// slots and four images.
/// </summary>
public class DayCell : UiComponent
{
    public const string URL = "ui://k972hayzke931";

    public const int State_0 = 0;

    public const int State_1 = 1;

    public const int State_2 = 2;

    public const int State_3 = 3;

    /// <summary>
    /// Three day indices, 0 to 2, one for each day cell the dialog holds.
    /// </summary>
    public const int Day_day1 = 0;

    public const int Day_day2 = 1;

    public const int Day_day3 = 2;

    public int _State_0;

    /// <summary>
    /// Instance copies are declared in a different order from the constants but carry the same
    /// values.
    /// </summary>
    public int _Day_day1;

    public int _State_1 = 1;

    public int _State_2 = 2;

    public int _State_3 = 3;

    public int _Day_day2 = 1;

    public int _Day_day3 = 2;

    public UiController state;

    public UiController day;

    public RewardItem item1;

    public RewardItem item2;

    public RewardItem item3;

    public RewardItem item4;

    public UiImage img_select;

    public UiImage img_select2;

    public UiImage light_0;

    public UiImage light_1;

    public static DayCell CreateDayCellB()
    {
        return (DayCell)ObjectFactory.CreateObject("oKzXR+D/g83+n5BSxmMBTaUcu0JAw3VXc3ldDTv9duM=", "7F3ZHE7WytNQt+LF0XnQHM/jmICtdFDcN4DUZ6J1kQE=");
    }

    public override void ConstructFromXML(XmlNode xml)
    {
        base.ConstructFromXML(xml);

        state = GetControllerAt(0);
        day = GetControllerAt(1);
        // The reward slots take child indices 0 to 3 and the images take 4 to 7. The DayCell
        // layout must keep that order for these casts to hold.
        item1 = (RewardItem)GetChildAt(0);
        item2 = (RewardItem)GetChildAt(1);
        item3 = (RewardItem)GetChildAt(2);
        item4 = (RewardItem)GetChildAt(3);
        img_select = (UiImage)GetChildAt(4);
        img_select2 = (UiImage)GetChildAt(5);
        light_0 = (UiImage)GetChildAt(6);
        light_1 = (UiImage)GetChildAt(7);
    }

    public static DayCell CreateDayCellC()
    {
        return (DayCell)ObjectFactory.CreateObject("ZAAUYeZBrlN0m8hw9UUCXdMopM+j7ERprCYLB+qx/T0=", "DWti+nOY832y48UBagb4FomiXqNL6HJ4vKq0wDWnacI=");
    }

    /// <summary>
    /// Builds a cell from package "threeDaysGift" and item "com_item".
    /// </summary>
    public static DayCell CreateInstance()
    {
        return (DayCell)ObjectFactory.CreateObject("threeDaysGift", "com_item");
    }
    public static DayCell CreateDayCellD()
    {
        return (DayCell)ObjectFactory.CreateObject("rWVpieT/z1Lo8YnhsIX6qEE+WGT2NXgM/eXNAmIw2iU=", "4ZskE2eS6uPJLcWCx/qH+tm+YTc5nDJ37VyL/zHM8Lc=");
    }
    public static DayCell CreateDayCellE()
    {
        return (DayCell)ObjectFactory.CreateObject("wExcmqQDZPfMVkSGkIfx3GE6OrPc9LXdynPEx44WxaQ=", "2bk/ENzebTwTTKLuesklHqrT1ITgZGHLl3/QMT6daLY=");
    }
}

/// <summary>
/// The top-level three-day gift dialog, holding animations, three day cells, text labels and four
/// buttons.
/// </summary>
public class ThreeDaysGiftDialog : UiComponent
{
    public const string URL = "ui://k972hayzke930";

    /// <summary>
    /// Three pay_type indices: 0, 1 and 2.
    /// </summary>
    public const int Pay_type_ad = 0;

    public const int Pay_type_max = 1;

    public const int Pay_type_get = 2;

    public int _Pay_type_ad;

    public int _Pay_type_max = 1;

    public int _Pay_type_get = 2;

    public UiController pay_type;

    public AnimBase ani_bg;

    public AnimBase node_end;

    public AnimBase ani_title;

    public DayCell day1;

    public DayCell day2;

    public DayCell day3;

    public TextLabel text_have;

    public TextLabel need_text;

    public UiButton btn_max_pack;

    public UiButton btn_get;

    public BuyPackButton btn_buypack;

    public UiButton btn_close;

    public UiGroup groups;

    public override void ConstructFromXML(XmlNode xml)
    {
        base.ConstructFromXML(xml);

        pay_type = GetControllerAt(0);
        // Child indices 3 and 9 are skipped, so those children are not cached in any field.
        ani_bg = (AnimBase)GetChildAt(0);
        node_end = (AnimBase)GetChildAt(1);
        ani_title = (AnimBase)GetChildAt(2);
        // Children 4 to 6 are cast to DayCell. This only succeeds when the layout creates them as
        // DayCell, which the registration in ThreeDaysGiftBinder provides.
        day1 = (DayCell)GetChildAt(4);
        day2 = (DayCell)GetChildAt(5);
        day3 = (DayCell)GetChildAt(6);
        text_have = (TextLabel)GetChildAt(7);
        need_text = (TextLabel)GetChildAt(8);
        btn_max_pack = (UiButton)GetChildAt(10);
        btn_get = (UiButton)GetChildAt(11);
        // Child 12 must be a BuyPackButton, not just a UiButton, for this cast to succeed.
        btn_buypack = (BuyPackButton)GetChildAt(12);
        btn_close = (UiButton)GetChildAt(13);
        groups = (UiGroup)GetChildAt(14);
    }

    public static ThreeDaysGiftDialog CreateInstance()
    {
        return (ThreeDaysGiftDialog)ObjectFactory.CreateObject("threeDaysGift", "com_three_days");
    }
}

/// <summary>
/// A single reward slot made of an image loader and a count label; DayCell holds four of them.
/// </summary>
public class RewardItem : UiComponent
{
    public const string URL = "ui://k972hayzke932";

    public static RewardItem CreateInstance()
    {
        return (RewardItem)ObjectFactory.CreateObject("threeDaysGift", "item_reward");
    }
    public static RewardItem CreateRewardItemB()
    {
        return (RewardItem)ObjectFactory.CreateObject("SFNZ8ST56j7I5DJHC3kCY96jbjSAuCNuJMuyUHmsDpI=", "QSkgb0OZPpD3yiFWAuARRiTfIAK/wP2QL+vNWUaZxRw=");
    }

    public ImageLoader loader_;

    public TextLabel lab_num;

    public override void ConstructFromXML(XmlNode xml)
    {
        base.ConstructFromXML(xml);

        // The loader is child 0 and the count label is child 1; no controllers are read.
        loader_ = (ImageLoader)GetChildAt(0);
        lab_num = (TextLabel)GetChildAt(1);
    }

    public static RewardItem CreateRewardItemC()
    {
        return (RewardItem)ObjectFactory.CreateObject("oAXhWZIgRGXePLaWzWtEuWssmYwM04EskD9XzORJXQU=", "BYFh2i/tkb7bneGDRvligIig220rkMjNhLXIU8h4gJQ=");
    }
}

/// <summary>
/// Maps package item keys to the four component classes in this file.
/// </summary>
public class ThreeDaysGiftBinder
{
    public static void BindAll()
    {
        // Each URL string here equals the URL constant of the class it is mapped to.
        PackageRegistry.SetPackageItemExtension("ui://k972hayzd6uiw", typeof(BuyPackButton));
        PackageRegistry.SetPackageItemExtension("ui://k972hayzke930", typeof(ThreeDaysGiftDialog));
        PackageRegistry.SetPackageItemExtension("ui://k972hayzke931", typeof(DayCell));
        PackageRegistry.SetPackageItemExtension("ui://k972hayzke932", typeof(RewardItem));
    }
    public static void RegisterHashedGiftItems()
    {
        // Maps the same four classes, in the same order as BindAll, under a second set of literal
        // key strings, one per class.
        PackageRegistry.SetPackageItemExtension("sG/x/eWW3ddERG7w2nW4lFZ6JD72Yx1MpZVoFnYeFlw=", typeof(BuyPackButton));
        PackageRegistry.SetPackageItemExtension("01DfWduGzzF18DM7Ju7XHJJ1Ew9ZW+RNUaVYUC7GYSU=", typeof(ThreeDaysGiftDialog));
        PackageRegistry.SetPackageItemExtension("LhEciZVfuc+q88gFL+Emtr5MgwALBwN3a5EHNi5/A64=", typeof(DayCell));
        PackageRegistry.SetPackageItemExtension("jw4NFNFNhjO7RGRmkt4ecH6hkuJDYBomDaUdBFiDoCs=", typeof(RewardItem));
    }
}
