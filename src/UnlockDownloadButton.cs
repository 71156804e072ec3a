/// <summary>
/// Button from the LG_live package with a single download controller, bound at index 0 after base
/// construction; LiveDetailWindow casts its child 8 to this class.
/// </summary>
public class UnlockDownloadButton : UiButton {
    public static UnlockDownloadButton CreateWithKeysA() {
        return (UnlockDownloadButton)ObjectFactory.CreateObject("yTG3PLrALzlAvDKwze96HtvciY/gAUCVeqjEec9AvmY=", "VK5Pw59/EgRnxxKK7u4xuXsX6fUQHp/I8CLCEfu1af8=");
    }
    public UiController down_load;
    /// <summary>
    /// Matches the URL that LiveBinder.BindAll maps to this class, so the two must change together.
    /// </summary>
    public const string URL = "ui://ttzukgl9lk0x1i";
    public static UnlockDownloadButton CreateWithKeysB() {
        return (UnlockDownloadButton)ObjectFactory.CreateObject("gD3TMEGqM0HrcduD74LnBVIsL4IJ03jBAk108qhYHYk=", "iT0dO6nXQlsh7BoKa6Af1bJiC+rWjjWtxREu8zVAmJM=");
    }
    public static UnlockDownloadButton CreateWithKeysC() {
        return (UnlockDownloadButton)ObjectFactory.CreateObject("QXp4++q3xjrodlox3Faddr9SoaRqHWwgYYJZsDTXN9k=", "8wkmXMyMEbYzjpp8nXl8B4MFVS0Ge0ckDleaaF0WBRA=");
    }
    public static UnlockDownloadButton CreateWithKeysD() {
        return (UnlockDownloadButton)ObjectFactory.CreateObject("UvmxZaxceunTYB24blZhLp8/Rkwys/oIb3aXqU8l4VM=", "h7YZp21vBgWQAAItGPRXu8zFlgBSRiGf/qn1NsXRmq0=");
    }
    public override void ConstructFromXML(XmlNode xml) {
        base.ConstructFromXML(xml);
        down_load = GetControllerAt(0);
    }
    public UnlockDownloadButton() {
    }
    public static UnlockDownloadButton CreateInstance() {
        // Named path; the four keyed helpers above reach the same class through opaque key pairs.
        return (UnlockDownloadButton)ObjectFactory.CreateObject("LG_live", "btn_unlock_1");
    }
}
