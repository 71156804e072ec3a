// ReSharper disable once CheckNamespace
public class WatchButton : UiButton {
    public UiController can;
    public UiImage Background;
    public UiImage img_saveingpot;
    public TextLabel text;

    public const string URL = "ui://sjl9teijrsd4g";

    public static WatchButton CreateInstance() {
        // Built from btn_watch in Arrow_game; TipsDialog casts its child 4 to this type.
        return (WatchButton) ObjectFactory.CreateObject("Arrow_game", "btn_watch");
    }
    
    public override void ConstructFromXML(XmlNode xml) {
        base.ConstructFromXML(xml);
        
        // can is controller 0; Background, img_saveingpot and text are children 0, 1 and 2, so
        // this button binds its first three children in order.
        can = GetControllerAt(0);
        Background = (UiImage)GetChildAt(0);
        img_saveingpot = (UiImage)GetChildAt(1);
        text = (TextLabel)GetChildAt(2);
    }
}
