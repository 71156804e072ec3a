/// <summary>
/// Live list panel from the LG_live package. It binds its list at child 2 and its close button at
/// child 3 after the base layout loads, and leaves the other children unbound.
/// </summary>
public class LiveListWindow : UiComponent {
    public static LiveListWindow CreateWithKeysA() {
        return (LiveListWindow)ObjectFactory.CreateObject("wwGHfZKRldP/qgK7ij8jr9kNHwgAW/EjyL3F+tA3Tfw=", "9OcN1AbhX8rzCjsQvwIkSOOZUglgEYpnEGO11MybAsc=");
    }
    public static LiveListWindow CreateInstance() {
        // This is the named lookup; the four CreateWithKeys methods reach the same type through
        // opaque key pairs. Every path casts the factory result, so the mapping for this class
        // must already exist.
        return (LiveListWindow)ObjectFactory.CreateObject("LG_live", "com_live");
    }
    public static LiveListWindow CreateWithKeysB() {
        return (LiveListWindow)ObjectFactory.CreateObject("pot2Cv64V8lVNg+G0ny8AAixXRKMI5ITGcOYjCuL9YY=", "2Tp8NpvxtrGoM3YlDxrlAZ/IfHa73CmD+WPxOx/Knco=");
    }
    public static LiveListWindow CreateWithKeysC() {
        return (LiveListWindow)ObjectFactory.CreateObject("BcajMk6p+K1UFfYf4GPGmH0WN+RDnONcpcSiLIv+WAc=", "dLK5O4EVlPBaXAv8k0gv/+47T4TL4xpp40aMigbLIlY=");
    }
    public UiList list_;
    public UiButton btn_close;
    public const string URL = "ui://ttzukgl9cv0e0";
    public override void ConstructFromXML(XmlNode xml) {
        base.ConstructFromXML(xml);
        list_ = (UiList)GetChildAt(2);
        btn_close = (UiButton)GetChildAt(3);
    }
    public LiveListWindow() {
    }
    public static LiveListWindow CreateWithKeysD() {
        return (LiveListWindow)ObjectFactory.CreateObject("iKyYAIZlF/qsaVmtbAP/3pbsYg9+yv0Q+Tw4/3uR3pY=", "q+WGbUwBGWNkfA9y0NWNX/JciN06usK9r4cHSSwXfxo=");
    }
}
