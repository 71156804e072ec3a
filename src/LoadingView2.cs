/// <summary>
/// Binds an image loader at child 1 and the first transition to fields after the base construction;
/// child 0 is left unbound.
/// </summary>
public class LoadingView2 : UiComponent {
    public ImageLoader loader_gameicon;
    public UiTransition t0;
    public const string URL = "ui://x7vlnzzcjyke2";
    public static LoadingView2 CreateInstance() { return (LoadingView2)ObjectFactory.CreateObject("ZM_NetIdle_22", "com_loading"); }

    public override void ConstructFromXML(XmlNode xml) {
        base.ConstructFromXML(xml);
        // Child 1, not 0, holds the loader; a layout change moving it would break this cast.
        loader_gameicon = (ImageLoader)GetChildAt(1);
        t0 = GetTransitionAt(0);
    }
}
