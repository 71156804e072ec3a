/// <summary>
/// Wraps a component whose child 1 is an image loader, bound to a field after the base
/// construction. PayView embeds it as its child 3.
/// </summary>
public class PicView : UiComponent {
    public ImageLoader picture;
    public const string URL = "ui://5gv9hkgsvkof1b";
    public static PicView CreateInstance() { return (PicView)ObjectFactory.CreateObject("ZM_Pack_16", "com_pic"); }
    public static PicView CreatePicViewA() { return (PicView)ObjectFactory.CreateObject("nvnCI4U0ZkOTwRWBqcWMMBPiTPoxcemAxUKUojXtWrU=", "rIRPMaMGC6na/9hgnP43GrnnrDrYVNctD0FdQ6DEDaU="); }

    public override void ConstructFromXML(XmlNode xml) {
        base.ConstructFromXML(xml);
        // Child 0 is left unbound; the loader is at index 1.
        picture = (ImageLoader)GetChildAt(1);
    }
}
