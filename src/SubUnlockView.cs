/// <summary>
/// Component for com_SubUnlock in LG_Unlock that, once loaded, holds two text labels, three
/// UnlockSubButton children and a close button.
/// </summary>
public class SubUnlockView : UiComponent
{
    public TextLabel text_unlockAlbum;
    public TextLabel text_unlockLive;
    public UnlockSubButton btn_vip0;
    public UnlockSubButton btn_vip1;
    public UnlockSubButton btn_vip2;
    public UiButton btn_close;

    public const string URL = "ui://876wwqiki5pmc";

    public static SubUnlockView CreateInstance()
    {
        return (SubUnlockView)ObjectFactory.CreateObject("LG_Unlock", "com_SubUnlock");
    }

    public override void ConstructFromXML(XmlNode xml)
    {
        base.ConstructFromXML(xml);

        text_unlockAlbum = (TextLabel)GetChildAt(2);
        text_unlockLive = (TextLabel)GetChildAt(3);
        // These casts need the children in slots 5 to 7 to be UnlockSubButton objects, which is
        // the type UnlockPackageBinder registers for that item's URL.
        btn_vip0 = (UnlockSubButton)GetChildAt(5);
        btn_vip1 = (UnlockSubButton)GetChildAt(6);
        btn_vip2 = (UnlockSubButton)GetChildAt(7);
        btn_close = (UiButton)GetChildAt(8);
    }

    public SubUnlockView()
    {
    }
}
