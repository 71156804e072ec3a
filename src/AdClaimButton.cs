/// <summary>
/// Button component from the LG_live package that, once built from its layout XML, exposes a VIP
/// controller at controller index 0 and an icon image at child 1. Instances come from the object
/// factory, either by package and component name or by one of two key-string pairs, and each result
/// is cast to this class.
/// </summary>
public class AdClaimButton : UiButton {
    public static AdClaimButton CreateWithKeysA() {
        return (AdClaimButton)ObjectFactory.CreateObject("1Y/B25GzViDU7/EclDZczre+5OHZkAfGbpfq1C3cRJc=", "vnO6R04PnjKfXxgL27fRsOy3gRO6Z9ZEiPtt+siC8/g=");
    }
    public AdClaimButton() {
    }
    public UiController have_vip;
    public UiImage ad_icon;
    public const string URL = "ui://ttzukgl9lk0x1d";
    public override void ConstructFromXML(XmlNode xml) {
        base.ConstructFromXML(xml);
        have_vip = GetControllerAt(0);
        ad_icon = (UiImage)GetChildAt(1);
    }
    public static AdClaimButton CreateInstance() {
        return (AdClaimButton)ObjectFactory.CreateObject("LG_live", "btn_claim");
    }
    public static AdClaimButton CreateWithKeysB() {
        return (AdClaimButton)ObjectFactory.CreateObject("9x+te2TbwWohClOSVR2PhXPU6gUoI7nGM96i78rYWX4=", "ApNB/dEcsxUWNgckj9cQ6jDm9n/t+s3TZudIhTnSn0k=");
    }
}
