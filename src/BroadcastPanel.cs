/// <summary>
/// The cash-out broadcast banner (ZM_Common_01/com_broadcast1): t0 shows a line, t1 hides it.
/// </summary>
public class BroadcastPanel : UiComponent
{
    public BroadcastTextPanel broad_cast_text;
    public UiButton btn_record;
    public UiGroup group_;
    public UiTransition t0;
    public UiTransition t1;

    public const string URL = "ui://zmcommon01broad";

    public static BroadcastPanel CreateInstance()
    {
        return (BroadcastPanel)ObjectFactory.CreateObject("ZM_Common_01", "com_broadcast1");
    }

    /// <summary>
    /// Child 0 must be built as BroadcastTextPanel, so its URL is registered first.
    /// </summary>
    public override void ConstructFromXML(XmlNode xml)
    {
        base.ConstructFromXML(xml);

        broad_cast_text = (BroadcastTextPanel)GetChildAt(0);
        btn_record = (UiButton)GetChildAt(1);
        group_ = (UiGroup)GetChildAt(2);
        t0 = GetTransitionAt(0);
        t1 = GetTransitionAt(1);
    }
}
