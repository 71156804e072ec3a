using System;

/// <summary>
/// Button for btn_vipType in LG_Vip that, once loaded, holds a controller, a selection image and
/// four text labels; VipDialog keeps three of these buttons.
/// </summary>
public class VipTypeButton : UiButton
{
    public UiController Type;
    public UiImage img_select;
    public TextLabel text_days;
    public TextLabel text_price;
    public TextLabel text_price_old;
    public TextLabel text_days_2;

    public const string URL = "ui://thnrr08jcv0e4";

    public override void ConstructFromXML(XmlNode xml)
    {
        base.ConstructFromXML(xml);

        Type = GetControllerAt(0);
        // Controller 0 and child 0 come from separate lookups, so both can sit at index 0.
        img_select = (UiImage)GetChildAt(0);
        text_days = (TextLabel)GetChildAt(4);
        text_price = (TextLabel)GetChildAt(5);
        text_price_old = (TextLabel)GetChildAt(6);
        text_days_2 = (TextLabel)GetChildAt(7);
    }

    public static VipTypeButton CreateInstance()
    {
        return (VipTypeButton)ObjectFactory.CreateObject("LG_Vip", "btn_vipType");
    }

    public VipTypeButton()
    {
    }
}
