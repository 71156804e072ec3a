/*
 * A button that binds the image at child index 1 after base construction; child 0 gets no field.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class BattleButton : UiButton {
    public UiImage red;

    public const string URL = "ui://g3iqdlgcrnhk1x";

    public BattleButton()
    {
    }

    public override void ConstructFromXML(XmlNode xml)
    {
        base.ConstructFromXML(xml);
        red = (UiImage)GetChildAt(1);
    }

    new public static BattleButton CreateInstance()
    {
        // The `new` keyword hides the base static CreateInstance, so callers get a typed
        // BattleButton.
        return (BattleButton)ObjectFactory.CreateObject("ZM_Game_04", "btn_battle");
    }
}
