/*
 * A button with a two-state cooldown controller, a label at child 1 for the cooldown time and a
 * transition. State index 0 is the can-look state and 1 the cannot-look state; the instance copies
 * hold the same numbers, the first one through the int default.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class LookAdButton : UiButton {
    public int _Cool_down_can_look;
    public const int Cool_down_can_look = 0;
    public const int Cool_down_canot_look = 1;
    public UiController cool_down;
    public TextLabel cool_down_time;
    public UiTransition ShowTransition;

    public const string URL = "ui://g3iqdlgcd8su1k";

    new public static LookAdButton CreateInstance()
    {
        return (LookAdButton)ObjectFactory.CreateObject("ZM_Game_04", "btn_look_ad");
    }

    public LookAdButton()
    {
    }

    public override void ConstructFromXML(XmlNode xml)
    {
        base.ConstructFromXML(xml);
        // Controller 0 and transition 0 are separate lists from the children, so their indices are
        // counted independently.
        cool_down = GetControllerAt(0);
        cool_down_time = (TextLabel)GetChildAt(1);
        ShowTransition = GetTransitionAt(0);
    }

    public int _Cool_down_canot_look = 1;
}
