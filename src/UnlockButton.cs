/// <summary>
/// Unlock button with a single controller at index 0.
/// </summary>
public class UnlockButton : UiButton {
    public static UnlockButton CreateWithKeysA() {
        return (UnlockButton)ObjectFactory.CreateObject("Tv/zG2zxypht4RdlmiLPgaV4UmLzEcY89ZUsyIeDMpI=", "UCdVPS/EoCaECIXG/ACk1E/XGdXrr2g8ObYl1sQCEek=");
    }
    public static UnlockButton CreateInstance() {
        return (UnlockButton)ObjectFactory.CreateObject("LG_End", "btn_unlock");
    }
    public UnlockButton() {
    }
    public UiController pay_type;
    public const string URL = "ui://tiispqmpmhxp1j";
    /// <summary>
    /// Base construction must finish before the controller is read.
    /// </summary>
    public override void ConstructFromXML(XmlNode xml) {
        base.ConstructFromXML(xml);
        pay_type = GetControllerAt(0);
    }
    public static UnlockButton CreateWithKeysB() {
        return (UnlockButton)ObjectFactory.CreateObject("Ll28LPxD1KjD8VJuRHdBFLN4r2LoyB7GDKOEhmqxlAQ=", "blFb1CPo30KA0GKEozwi3w0YT6DyqBRlPvYfWL5OPRE=");
    }
    public static UnlockButton CreateWithKeysC() {
        return (UnlockButton)ObjectFactory.CreateObject("kvhXwiDKbdXDXRzyeOMHHqk/d5/355EAdPTHVDS4Ye4=", "lLy3CtvUl7OtpXlNiTLfFNyFVXgmdfaqZlZOLAIYoQo=");
    }
}
