/// <summary>
/// Detail panel for a live entry, from the LG_live package. ConstructFromXML first lets the base
/// read the layout. It then binds four controllers (state, speed, VIP and subscription unlock), a
/// progress bar, the cover and loader parts, and the download, pay, ad and VIP unlock buttons, all
/// by index. Children 7 and 8 are typed subclasses whose casts depend on LiveBinder having run.
/// </summary>
public class LiveDetailWindow : UiComponent {
    public static LiveDetailWindow CreateWithKeysA() {
        return (LiveDetailWindow)ObjectFactory.CreateObject("ZXZavFoVhAFoDlbyg2z6MEYKjCZehv5WWm9iF7Sk4Bk=", "+uIv49kgg2HZ+UTLTzE8JlKp5bxDkdnfeANi67NtTcM=");
    }
    public static LiveDetailWindow CreateInstance() {
        return (LiveDetailWindow)ObjectFactory.CreateObject("LG_live", "com_liveDetail");
    }
    public UiController state;
    public UiController can_speed;
    public UiController is_vip;
    public UiController SubscribeUnlock;
    public ProgressBar progress_live;
    public UiButton btn_close;
    public UiComponent com_loader;
    public UiComponent img_cover;
    public UiImage img_mask;
    public AdClaimButton btn_download;
    public UnlockDownloadButton btn_download_coin;
    public UiButton btn_pay;
    public UiButton btn_watchad;
    public UiButton btn_vip_unlock;
    public const string URL = "ui://ttzukgl9cv0e7";
    public override void ConstructFromXML(XmlNode xml) {
        base.ConstructFromXML(xml);
        state = GetControllerAt(0);
        can_speed = GetControllerAt(1);
        is_vip = GetControllerAt(2);
        SubscribeUnlock = GetControllerAt(3);
        // Child positions 1, 3, 9 and 10 stay unbound, and any reorder in the layout needs these
        // indices changed to match.
        progress_live = (ProgressBar)GetChildAt(0);
        btn_close = (UiButton)GetChildAt(2);
        com_loader = (UiComponent)GetChildAt(4);
        img_cover = (UiComponent)GetChildAt(5);
        img_mask = (UiImage)GetChildAt(6);
        btn_download = (AdClaimButton)GetChildAt(7);
        btn_download_coin = (UnlockDownloadButton)GetChildAt(8);
        btn_pay = (UiButton)GetChildAt(11);
        btn_watchad = (UiButton)GetChildAt(12);
        btn_vip_unlock = (UiButton)GetChildAt(13);
    }
    public LiveDetailWindow() {
    }
    public static LiveDetailWindow CreateWithKeysB() {
        // Same factory path as CreateWithKeysA, with a different key pair.
        return (LiveDetailWindow)ObjectFactory.CreateObject("yF2Voj1Qr9M8kZhPVzqJCumPOrU/pJ0BVWMj6AOEWTM=", "2P1+L/VkjdGn6bIalFoz3N12Xfqs2qYjv5NN2SzGz7c=");
    }
}
