/// <summary>
/// Component for item_viplist in LG_Vip that keeps controller 0 plus a title, a check image and an
/// icon loader from child slots 1, 3 and 4.
/// </summary>
public class VipListItem : UiComponent
{
    public UiController have;
    public TextLabel title;
    public UiImage img_check;
    public ImageLoader icon_loader;

    public const string URL = "ui://thnrr08jcv0e2";

    public override void ConstructFromXML(XmlNode xml)
    {
        base.ConstructFromXML(xml);

        have = GetControllerAt(0);
        title = (TextLabel)GetChildAt(1);
        img_check = (UiImage)GetChildAt(3);
        icon_loader = (ImageLoader)GetChildAt(4);
    }

    public VipListItem()
    {
    }

    public static VipListItem CreateInstance()
    {
        return (VipListItem)ObjectFactory.CreateObject("LG_Vip", "item_viplist");
    }
}
