// ReSharper disable once CheckNamespace
public class ClaimButton2 : UiButton {
    /// <summary>
    /// Defaults to 0, matching State_nor, as _State_grey below starts at 1 to match State_grey.
    /// </summary>
    public int _State_nor;

    public const int State_nor = 0;
    public const int State_grey = 1;
    /// <summary>
    /// Set from controller 0 in ConstructFromXML; null until then.
    /// </summary>
    public UiController state;

    public const string URL = "ui://gsmwqt5zp44vh";

    public static ClaimButton2 CreateInstance() {
        // Built from btn_claim in package ZM_Tasks_13, which TaskItem also casts to this type.
        return (ClaimButton2) ObjectFactory.CreateObject("ZM_Tasks_13", "btn_claim");
    }

    public int _State_grey = 1;

    public ClaimButton2() {
    }

    public override void ConstructFromXML(XmlNode xml) {
        base.ConstructFromXML(xml);
        
        state = GetControllerAt(0);
    }
}
