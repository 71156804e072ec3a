/*
 * Declares the components for a pay-or-watch-ad dialog and a gold reward dialog with its claim
 * button. It follows the same pattern as the other UI files: cache children by index after the
 * base construct, create through ObjectFactory, and register URLs in ComponentBinder.
 * GoldRewardDialog casts one of its children to ClaimButton4, so the ClaimButton4 mapping must
 * already exist when that dialog is built.
 */
using GartaZa;

/// <summary>
/// Not a component. It repeats the Buy_state and Can_buy 0/1 values together with instance copies
/// of them.
/// </summary>
public class BuyStateConstants
{
    public const int Buy_state_ad = 0;

    public const int Buy_state_buy = 1;

    public int _Buy_state_ad;

    public int _Buy_state_buy = 1;
    public const int Can_buy_can = 0;

    public const int Can_buy_cd = 1;

    public int _Can_buy_can;

    public int _Can_buy_cd = 1;
}

public class PayAdDialog : UiComponent
{
    public const string URL = "ui://cwrkvs469eoj0";

    /// <summary>
    /// Two pay_type indices, 0 and 1; the instance copy of Pay_type_max is declared further down.
    /// </summary>
    public const int Pay_type_ad = 0;

    public const int Pay_type_max = 1;

    public int _Pay_type_ad;

    public UiButton btn_close;

    public UiButton btn_max_pay;

    public UiButton btn_watch;

    public UiImage com_pic;

    public UiController pay_type;

    public TextLabel text_watch_ad;

    public TextLabel tips;

    public TextLabel title1;

    /// <summary>
    /// Declared apart from its constant, but holds the same value, 1.
    /// </summary>
    public int _Pay_type_max = 1;

    public static PayAdDialog CreateInstance()
    {
        // Builds the dialog from package "ZM_AddCell_12" and item "com_addView".
        return (PayAdDialog)ObjectFactory.CreateObject("ZM_AddCell_12", "com_addView");
    }

    public static PayAdDialog CreatePayDialogB()
    {
        return (PayAdDialog)ObjectFactory.CreateObject("Em2J8BscGaLOnwkYic77dfDSyPGMPmVDHaKre1l4e6g=", "OQcuoG48g4v3bkNb4Wvk6h9ES3O/p3HUB0XTeHGeSFY=");
    }

    public static PayAdDialog CreatePayDialogC()
    {
        return (PayAdDialog)ObjectFactory.CreateObject("bv3HJCZZt/ecm2LOuJItgLC1g2A56o4OCW0dcW8CnVA=", "YC6hEWOWE7TAMNIFQA33LZ+nEBAS+uuDbrgbuTtFh5k=");
    }

    public override void ConstructFromXML(XmlNode xml)
    {
        base.ConstructFromXML(xml);

        pay_type = GetControllerAt(0);
        // Reads children 4, 5, 6, 7, 8, 11 and 15 only; the other indices are left uncached. Every
        // cast depends on the layout keeping these positions.
        btn_close = (UiButton)GetChildAt(4);
        com_pic = (UiImage)GetChildAt(5);
        btn_watch = (UiButton)GetChildAt(6);
        tips = (TextLabel)GetChildAt(7);
        btn_max_pay = (UiButton)GetChildAt(8);
        title1 = (TextLabel)GetChildAt(11);
        text_watch_ad = (TextLabel)GetChildAt(15);
    }
}

/// <summary>
/// A button with one state controller and an ad icon image.
/// </summary>
public class ClaimButton4 : UiButton
{
    public const string URL = "ui://cwrkvs4612tre19";

    public UiController state;

    public UiImage ad_icon;

    public static ClaimButton4 CreateInstance()
    {
        return (ClaimButton4)ObjectFactory.CreateObject("ZM_AddCell_12", "btn_claim");
    }

    public override void ConstructFromXML(XmlNode xml)
    {
        base.ConstructFromXML(xml);

        state = GetControllerAt(0);
        // The icon is child 1; child 0 is not cached.
        ad_icon = (UiImage)GetChildAt(1);
    }
    public static ClaimButton4 CreateClaimButtonB()
    {
        return (ClaimButton4)ObjectFactory.CreateObject("+h76CmKyvcBcFCwI6ZGVWZgoaQsZWCXtNoCMYknDPpg=", "JIKsU9n84yC6sEI0KRx3TexGwt5JQyOh+A3U4SZbd5g=");
    }
}

public class GoldRewardDialog : UiComponent
{
    public const string URL = "ui://cwrkvs46r8lgu";

    public TextLabel text_goldnum;

    public TextLabel end_point;

    public UiButton btn_close;

    public ClaimButton4 btn_receive;

    public static GoldRewardDialog CreateInstance()
    {
        return (GoldRewardDialog)ObjectFactory.CreateObject("ZM_AddCell_12", "com_goldreward");
    }

    public override void ConstructFromXML(XmlNode xml)
    {
        base.ConstructFromXML(xml);

        text_goldnum = (TextLabel)GetChildAt(4);
        end_point = (TextLabel)GetChildAt(5);
        btn_close = (UiButton)GetChildAt(6);
        // Child 8 must be created as ClaimButton4, which relies on ComponentBinder.BindAll having
        // registered that type.
        btn_receive = (ClaimButton4)GetChildAt(8);
    }

    public static GoldRewardDialog CreateGoldRewardDialogB()
    {
        return (GoldRewardDialog)ObjectFactory.CreateObject("REhQaRbxwxoJP3UDAF9O4V8KWssoAvpfOaldlTgPaKo=", "xiaZAfK5iwdKudfm5nOXdkUBCNrntHNBTfEvbJMu4fo=");
    }
}
public class ComponentBinder
{
    public static void BindAll()
    {
        // Registers three URLs, each equal to the URL constant of the mapped class.
        PackageRegistry.SetPackageItemExtension("ui://cwrkvs4612tre19", typeof(ClaimButton4));
        PackageRegistry.SetPackageItemExtension("ui://cwrkvs469eoj0", typeof(PayAdDialog));
        PackageRegistry.SetPackageItemExtension("ui://cwrkvs46r8lgu", typeof(GoldRewardDialog));
    }
}
