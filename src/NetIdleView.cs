/// <summary>
/// Binds one controller and two children: a nested LoadingView2 and a text label. Its state
/// constants name controller pages 0 and 1.
/// </summary>
public class NetIdleView : UiComponent {
    public UiController cont_state;
    public LoadingView2 com_net_loading;
    public TextLabel text_loading;
    /// <summary>
    /// Int default 0, equal to State_none.
    /// </summary>
    public int _State_none;
    public int _State_enterRoom = 1;
    public const string URL = "ui://x7vlnzzckhti0";
    public static NetIdleView CreateInstance() { return (NetIdleView)ObjectFactory.CreateObject("ZM_NetIdle_22", "com_Netidle"); }
    public static NetIdleView CreateNetIdleViewA() { return (NetIdleView)ObjectFactory.CreateObject("jNxZbcecJ09+uNANld/u8luFYsVjZQz4pFulTRxPkOY=", "Zwwk3FMuiIoH7dfiWlebFscE5MzvBl8n0GDJbPfZMi8="); }

    public override void ConstructFromXML(XmlNode xml) {
        base.ConstructFromXML(xml);
        cont_state = GetControllerAt(0);
        // The nested child must be produced as LoadingView2 for this cast to succeed;
        // NetIdleRegistrar pairs that URL with the class.
        com_net_loading = (LoadingView2)GetChildAt(0);
        text_loading = (TextLabel)GetChildAt(1);
    }
    public const int State_none = 0;
    public const int State_enterRoom = 1;
}
