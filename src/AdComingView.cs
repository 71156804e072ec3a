/// <summary>
/// Wraps a package component whose children are bound to typed fields. The static methods ask
/// ObjectFactory for a package item and cast the result. ConstructFromXML calls the base
/// construction, then copies children 0, 1 and 4 and the first transition into fields, leaving
/// children 2 and 3 unbound.
/// </summary>
public class AdComingView : UiComponent {
    public TextLabel money_text;
    public UiButton btn_removead;
    public TextLabel time_text;
    public UiTransition t0;
    public const string URL = "ui://5gv9hkgsrnhkl";
    /// <summary>
    /// The explicit cast throws InvalidCastException if the factory returns an object of another
    /// component type, and passes null through unchanged.
    /// </summary>
    public static AdComingView CreateInstance() { return (AdComingView)ObjectFactory.CreateObject("ZM_Pack_16", "com_adcoming"); }
    /// <summary>
    /// Same pattern as CreateInstance with a different pair of strings; the lettered variants below
    /// differ only in the strings they pass.
    /// </summary>
    public static AdComingView CreateAdComingViewC() { return (AdComingView)ObjectFactory.CreateObject("XSaUnChgkU5CIC2LDwP9NF5RVhG+R5gPgR2UqL+U/Sk=", "/NRvQGq92Azo5HQocVrjd2/8MGSLQdoVjYUaCszpjq0="); }
    public static AdComingView CreateAdComingViewA() { return (AdComingView)ObjectFactory.CreateObject("hAtpMFySOoaQ1KxbofoXlPyv/ZFPiX17BfVoqKhOkUA=", "Oe97NrS3lz10KTt03QszRSJ0506td9r6je4rZiqR3UE="); }
    public static AdComingView CreateAdComingViewB() { return (AdComingView)ObjectFactory.CreateObject("wXBL0GRIB6beiVwHQwQ5cKU+ZtM4233QZDO4UsSL8P4=", "4a5oEA8U8CSzCk9tzWb/WQFteTK2SJ/m83psMI+14VI="); }
    public static AdComingView CreateAdComingViewD() { return (AdComingView)ObjectFactory.CreateObject("BI86lLzJoXhJKNnTb50nOh04w2OYnbr6WbLlo81A/1U=", "xwVsyqjisjOP60IYAEIe6PPQrrDLSYpn1T86CeT9qwg="); }

    /// <summary>
    /// The base call comes first; every lookup after it reads children by position, so reordering
    /// children in the layout breaks the casts.
    /// </summary>
    public override void ConstructFromXML(XmlNode xml) {
        base.ConstructFromXML(xml);
        money_text = (TextLabel)GetChildAt(0);
        btn_removead = (UiButton)GetChildAt(1);
        time_text = (TextLabel)GetChildAt(4);
        t0 = GetTransitionAt(0);
    }
}
