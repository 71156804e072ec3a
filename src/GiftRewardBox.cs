/*
 * A reward box component that caches a two-state controller, a close button, two text labels, a
 * nested component, an ad button and its first transition. Children 0 to 2 get no fields, so
 * binding starts at index 3.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class GiftRewardBox : UiComponent {
    /// <summary>
    /// This field has no initializer, so it is 0 like Switchgift_a; _Switchgift_b, declared further
    /// down, is 1.
    /// </summary>
    public int _Switchgift_a;
    public const int Switchgift_a = 0;
    public const int Switchgift_b = 1;
    public UiController switchgift;
    public UiButton btn_close;
    public TextLabel gold_text;
    public TextLabel title1;
    public UiComponent wheel;
    public UiButton btn_lookad;
    public UiTransition ShowTransition;

    public const string URL = "ui://g3iqdlgccgqg1q";

    public override void ConstructFromXML(XmlNode xml)
    {
        base.ConstructFromXML(xml);
        switchgift = GetControllerAt(0);
        // The indices must follow the layout's child order; a child of another type at any of
        // these positions makes the cast throw.
        btn_close = (UiButton)GetChildAt(3);
        gold_text = (TextLabel)GetChildAt(4);
        title1 = (TextLabel)GetChildAt(5);
        wheel = (UiComponent)GetChildAt(6);
        btn_lookad = (UiButton)GetChildAt(7);
        ShowTransition = GetTransitionAt(0);
    }

    public int _Switchgift_b = 1;

    public GiftRewardBox()
    {
    }

    new public static GiftRewardBox CreateInstance()
    {
        return (GiftRewardBox)ObjectFactory.CreateObject("ZM_Game_04", "com_rewardbox");
    }
}
