/// <summary>
/// Dialog for com_vip in LG_Vip that, once loaded, exposes its controller, two loaders, a list,
/// three VipTypeButton children, a SubscribeButton, plain buttons, a text label and a group as
/// fields for other code to wire up.
/// </summary>
public class VipDialog : UiComponent
{
    public UiController vip_lv;
    public ImageLoader bg_loader;
    public UiList list;
    public VipTypeButton btn_week;
    public VipTypeButton btn_month;
    public VipTypeButton btn_year;
    public SubscribeButton btn_sub;
    public UiButton btn_pri;
    public UiButton btn_terns;
    public TextLabel text_terms;
    public UiButton btn_restore;
    public UiButton btn_close;
    public ImageLoader vip_icon_loader;
    public UiGroup group_;

    public const string URL = "ui://thnrr08jcv0e0";

    public static VipDialog CreateInstance()
    {
        return (VipDialog)ObjectFactory.CreateObject("LG_Vip", "com_vip");
    }

    public override void ConstructFromXML(XmlNode xml)
    {
        base.ConstructFromXML(xml);

        vip_lv = GetControllerAt(0);
        bg_loader = (ImageLoader)GetChildAt(1);
        list = (UiList)GetChildAt(3);
        // Slots 4 to 6 must hold VipTypeButton objects and slot 7 a SubscribeButton;
        // VipPackageBinder registers both types so the loaded children have them.
        btn_week = (VipTypeButton)GetChildAt(4);
        btn_month = (VipTypeButton)GetChildAt(5);
        btn_year = (VipTypeButton)GetChildAt(6);
        btn_sub = (SubscribeButton)GetChildAt(7);
        btn_pri = (UiButton)GetChildAt(8);
        btn_terns = (UiButton)GetChildAt(9);
        text_terms = (TextLabel)GetChildAt(11);
        btn_restore = (UiButton)GetChildAt(12);
        // Slots 10, 13, 15, 16 and 18 are not kept, and every index here must follow the layout's
        // child order.
        btn_close = (UiButton)GetChildAt(14);
        vip_icon_loader = (ImageLoader)GetChildAt(17);
        group_ = (UiGroup)GetChildAt(19);
    }

    public VipDialog()
    {
    }
}
