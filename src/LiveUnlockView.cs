/// <summary>
/// Component for com_LiveUnlock in LG_Unlock; its load step stores the close button and unlock text
/// from child slots 1 and 2.
/// </summary>
public class LiveUnlockView : UiComponent
{
    public UiButton btn_close;
    public TextLabel text_unlock;

    public const string URL = "ui://876wwqiki5pmb";

    public override void ConstructFromXML(XmlNode xml)
    {
        base.ConstructFromXML(xml);

        btn_close = (UiButton)GetChildAt(1);
        text_unlock = (TextLabel)GetChildAt(2);
    }

    public LiveUnlockView()
    {
    }

    public static LiveUnlockView CreateInstance()
    {
        return (LiveUnlockView)ObjectFactory.CreateObject("LG_Unlock", "com_LiveUnlock");
    }
}
