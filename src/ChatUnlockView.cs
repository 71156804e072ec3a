/// <summary>
/// Component for com_chatUnlock in LG_Unlock that stores three animation children and a close
/// button after loading, each picked by its child slot.
/// </summary>
public class ChatUnlockView : UiComponent
{
    public AnimBase ani_parent;
    public UiButton btn_close;
    public AnimBase ani_parent1;
    public AnimBase ani_parent2;

    public const string URL = "ui://876wwqikcv0e0";

    public static ChatUnlockView CreateInstance()
    {
        return (ChatUnlockView)ObjectFactory.CreateObject("LG_Unlock", "com_chatUnlock");
    }

    public ChatUnlockView()
    {
    }

    public override void ConstructFromXML(XmlNode xml)
    {
        base.ConstructFromXML(xml);

        // Slots 1, 5 and 6 are animations and slot 4 is the close button, so a change to the
        // layout order needs these indices updated.
        ani_parent = (AnimBase)GetChildAt(1);
        btn_close = (UiButton)GetChildAt(4);
        ani_parent1 = (AnimBase)GetChildAt(5);
        ani_parent2 = (AnimBase)GetChildAt(6);
    }
}
