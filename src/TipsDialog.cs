// ReSharper disable once CheckNamespace
public class TipsDialog : UiComponent {
    public UiController state;
    public WatchButton btn_watch;
    public UiButton btn_close;

    public const string URL = "ui://sjl9teijrto31o";

    public override void ConstructFromXML(XmlNode xml) {
        base.ConstructFromXML(xml);
        
        // state is controller 0; btn_watch and btn_close are children 4 and 5, with children 0 to
        // 3 unbound.
        state = GetControllerAt(0);
        // btn_watch must be a WatchButton, whose own construction binds its can controller and its
        // first three children.
        btn_watch = (WatchButton)GetChildAt(4);
        btn_close = (UiButton)GetChildAt(5);
    }

    public static TipsDialog CreateInstance() {
        return (TipsDialog) ObjectFactory.CreateObject("Arrow_game", "com_tips");
    }

    public TipsDialog() {
    }
}
