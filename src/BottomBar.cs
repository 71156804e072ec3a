// ReSharper disable once CheckNamespace
public class BottomBar : UiComponent {
    public UiButton btn_clear;
    public UiButton btn_hint;
    public SlideBar zoomSlide;
    public UiButton btn_skin;
    public UiButton btn_setting;

    public const string URL = "ui://sjl9teijrto3x";
    
    public static BottomBar CreateInstance() {
        // Casts the object built from com_bottom in Arrow_game; an object of another type throws
        // InvalidCastException.
        return (BottomBar) ObjectFactory.CreateObject("Arrow_game", "com_bottom");
    }

    public override void ConstructFromXML(XmlNode xml) {
        base.ConstructFromXML(xml);
        
        // Only children 2 to 4, 9 and 10 are bound; children 0, 1 and 5 to 8 are skipped, so the
        // layout must keep these exact positions.
        btn_clear = (UiButton)GetChildAt(2);
	    btn_hint = (UiButton)GetChildAt(3);
	    zoomSlide = (SlideBar)GetChildAt(4);
	    btn_skin = (UiButton)GetChildAt(9);
	    btn_setting = (UiButton)GetChildAt(10);
    }
}
