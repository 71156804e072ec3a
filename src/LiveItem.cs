/// <summary>
/// List cell for one live entry: after base construction it binds a state controller and a VIP
/// controller, plus a loader, a cover, a mask image and a VIP group by child position. Instances
/// come from the factory by package and component name or through one of four opaque key pairs, and
/// each result is cast to LiveItem.
/// </summary>
public class LiveItem : UiComponent {
    public static LiveItem CreateWithKeysA() {
        return (LiveItem)ObjectFactory.CreateObject("EqXceHMBQwHBCC1zN1dFapatvwmQziOoW3aIpidiE9M=", "qlIyd3PNj0f+kJTytTVvyXxwQMUTLixEgjMc/Hid2l8=");
    }
    public static LiveItem CreateWithKeysB() {
        return (LiveItem)ObjectFactory.CreateObject("WcjlJc72yR53C/85MPMlB78ptiJNwHsl7vU/sJLOYbY=", "Nf5bbYmkrnp3p5sjLQpRQPf1uXMjPKaZTL832LcZi6k=");
    }
    public static LiveItem CreateWithKeysC() {
        return (LiveItem)ObjectFactory.CreateObject("AO29JZWzJNqE3zfDaXyRq6wE+4/TVkacYrrbsQdLIiQ=", "HowEHaloAjqHpeMPRB1QRQNIQZJW+uOppiHC2tdz0jg=");
    }
    public static LiveItem CreateWithKeysD() {
        return (LiveItem)ObjectFactory.CreateObject("TWVCMgYoMjvFCr8j1mkJUGvWvpiubKyAnRI6m+k7U78=", "NRhEc51G/Dm4d6hDBAtnjpftq39o7nzhucGV9O6WUok=");
    }
    public LiveItem() {
    }
    public static LiveItem CreateInstance() {
        return (LiveItem)ObjectFactory.CreateObject("LG_live", "item_live");
    }
    public UiController state;
    public UiController vip;
    public UiComponent com_loader;
    public UiComponent img_cover;
    public UiImage img_mask;
    public UiGroup node_vip;
    public const string URL = "ui://ttzukgl9cv0e3";
    public override void ConstructFromXML(XmlNode xml) {
        base.ConstructFromXML(xml);
        state = GetControllerAt(0);
        vip = GetControllerAt(1);
        com_loader = (UiComponent)GetChildAt(0);
        img_cover = (UiComponent)GetChildAt(1);
        img_mask = (UiImage)GetChildAt(2);
        // Children 3 to 7 have no field.
        node_vip = (UiGroup)GetChildAt(8);
    }
}
