/// <summary>
/// Component for com_unlockView in LG_Unlock; after loading it holds a type controller, the close,
/// subscribe, gold and play buttons, and three labels, each looked up by child slot.
/// </summary>
public class UnlockView : UiComponent
{
    public UiController type;
    public UiButton btn_close;
    public TextLabel title1;
    public UiButton btn_subscribe;
    public TextLabel text_coin;
    public UiButton btn_gold;
    public TextLabel text_level;
    public UiButton btn_play;

    public const string URL = "ui://876wwqikupj11j";

    public override void ConstructFromXML(XmlNode xml)
    {
        base.ConstructFromXML(xml);

        type = GetControllerAt(0);
        btn_close = (UiButton)GetChildAt(1);
        title1 = (TextLabel)GetChildAt(2);
        // Slots 3 and 8 are skipped, and inserting a layout child before slot 9 shifts the later
        // indices and breaks these casts.
        btn_subscribe = (UiButton)GetChildAt(4);
        text_coin = (TextLabel)GetChildAt(5);
        btn_gold = (UiButton)GetChildAt(6);
        text_level = (TextLabel)GetChildAt(7);
        btn_play = (UiButton)GetChildAt(9);
    }

    public UnlockView()
    {
    }

    public static UnlockView CreateInstance()
    {
        return (UnlockView)ObjectFactory.CreateObject("LG_Unlock", "com_unlockView");
    }
}
