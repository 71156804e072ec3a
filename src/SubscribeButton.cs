/// <summary>
/// Button for btn_subscirbe in LG_Vip whose load step keeps controller 0 in is_buy;
/// VipPackageBinder registers its URL string for this type.
/// </summary>
public class SubscribeButton : UiButton
{
    public UiController is_buy;

    public const string URL = "ui://thnrr08jcv0e6";

    public override void ConstructFromXML(XmlNode xml)
    {
        base.ConstructFromXML(xml);

        is_buy = GetControllerAt(0);
    }

    public SubscribeButton()
    {
    }

    public static SubscribeButton CreateInstance()
    {
        return (SubscribeButton)ObjectFactory.CreateObject("LG_Vip", "btn_subscirbe");
    }
}
