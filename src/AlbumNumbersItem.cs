/// <summary>
/// List entry for one album: after the base layout is read, it binds three controllers plus the
/// picture, id and count labels and the unlock button by position. Callers can then switch the
/// lock, hot and VIP states and fill in the text.
/// </summary>
public class AlbumNumbersItem : UiComponent {
    public static AlbumNumbersItem CreateWithKeysA() {
        return (AlbumNumbersItem)ObjectFactory.CreateObject("yYxoCHqigJg2wtGcrnuT1gB6BAX6K2owUO3VmGl6iTU=", "Tdj5hl0bNjpZzmzdrW+L+eti654fNoWeIje4jc3oLrs=");
    }
    public AlbumNumbersItem() {
    }
    public static AlbumNumbersItem CreateWithKeysB() {
        return (AlbumNumbersItem)ObjectFactory.CreateObject("MkG0JtQQRAUa4ZeXGGai7Zg6nGQrJQc/p5wkK+HeYc4=", "CrBdJ0oXoWahWYhYwxPGJLHc2Wain38MOnV/OOsYJDs=");
    }
    public UiController un_lock;
    public UiController hot;
    public UiController vip;
    public AlbumPictureItem Picture;
    public UiButton btn_null;
    public TextLabel text_id;
    public TextLabel peple_num;
    public UnlockPayButton btn_unlock;
    public UiGroup HotSecond;
    public const string URL = "ui://t5s0mx99cv0e7";
    public override void ConstructFromXML(XmlNode xml) {
        base.ConstructFromXML(xml);
        // Controller indices 0 to 2 follow the controller order in the layout, not the field
        // names.
        un_lock = GetControllerAt(0);
        hot = GetControllerAt(1);
        vip = GetControllerAt(2);
        // Children 0 and 8 are cast to album subclasses, which only succeeds once AlbumBinder has
        // registered those types. Children 2 to 5 and 9 to 12 are left unbound.
        Picture = (AlbumPictureItem)GetChildAt(0);
        btn_null = (UiButton)GetChildAt(1);
        text_id = (TextLabel)GetChildAt(6);
        peple_num = (TextLabel)GetChildAt(7);
        btn_unlock = (UnlockPayButton)GetChildAt(8);
        HotSecond = (UiGroup)GetChildAt(13);
    }
    public static AlbumNumbersItem CreateInstance() {
        return (AlbumNumbersItem)ObjectFactory.CreateObject("LG_secretAlbums", "item_scalnums");
    }
}
