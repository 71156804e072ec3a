/// <summary>
/// Main tab screen. It wraps the BottomPanel found at child 0 and is registered by
/// BottomPanelBinder together with that panel.
/// </summary>
public class MainTabView : UiComponent
{
    public BottomPanel com_tab;
    public const string URL = "ui://a98xmhwktqjz0";

    public static MainTabView CreateInstance() => (MainTabView)ObjectFactory.CreateObject("ZM_Tab_19", "com_main_tab");

    public override void ConstructFromXML(XmlNode xml)
    {
        base.ConstructFromXML(xml);

        com_tab = (BottomPanel)GetChildAt(0);
    }
}
