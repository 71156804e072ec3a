/// <summary>
/// Album list panel from the LG_secretAlbums package; after base construction it binds a gold
/// button, a group, the scrolling list and a close button by child position.
/// </summary>
public class AlbumListWindow : UiComponent {
    public static AlbumListWindow CreateWithKeysA() {
        return (AlbumListWindow)ObjectFactory.CreateObject("HDcjExaY/c5O9x8rP4G3ZkFrXJrv2xRLr6RDAijrGF0=", "u+AlSCSFg6n++rjhF141JQmGjLqShQ9AItdjclT7pmI=");
    }
    public AlbumListWindow() {
    }
    public UiButton btn_gold;
    public UiGroup group_;
    public UiList sc_list;
    public UiButton btn_close;
    public const string URL = "ui://t5s0mx99cv0e6";
    public override void ConstructFromXML(XmlNode xml) {
        base.ConstructFromXML(xml);
        // Children 0 and 1 have no field. The indices follow the child order in the layout, so
        // reordering the layout means updating these numbers.
        btn_gold = (UiButton)GetChildAt(2);
        group_ = (UiGroup)GetChildAt(3);
        sc_list = (UiList)GetChildAt(4);
        btn_close = (UiButton)GetChildAt(5);
    }
    public static AlbumListWindow CreateInstance() {
        return (AlbumListWindow)ObjectFactory.CreateObject("LG_secretAlbums", "com_scAlbums");
    }
}
