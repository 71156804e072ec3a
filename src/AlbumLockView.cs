/// <summary>
/// Component for com_scAlbumLock in LG_Unlock; loading it stores a close button, an animation and a
/// text child taken from child slots 1, 2 and 4.
/// </summary>
public class AlbumLockView : UiComponent
{
    public UiButton btn_close;
    public AnimBase anim;
    public TextLabel text_unlock;

    public const string URL = "ui://876wwqiki5pm0";

    public AlbumLockView()
    {
    }

    public static AlbumLockView CreateInstance()
    {
        return (AlbumLockView)ObjectFactory.CreateObject("LG_Unlock", "com_scAlbumLock");
    }

    public override void ConstructFromXML(XmlNode xml)
    {
        base.ConstructFromXML(xml);

        btn_close = (UiButton)GetChildAt(1);
        anim = (AnimBase)GetChildAt(2);
        text_unlock = (TextLabel)GetChildAt(4);
    }
}
