/*
 * A button that serves three props, chosen through its controller: index 0 is back, 1 refresh and
 * 2 remove. The instance copies match these values, with _Prop_back at 0 through the default.
 * GameView holds three of these buttons.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class PropButton : UiButton {
    public int _Prop_back;
    public const int Prop_back = 0;
    public const int Prop_refresh = 1;
    public const int Prop_remove = 2;
    public UiController prop;
    public TextLabel number_text;
    public UiImage img_add;
    public AnimBase ani_parent;

    public const string URL = "ui://g3iqdlgcopwg10";

    new public static PropButton CreateInstance()
    {
        return (PropButton)ObjectFactory.CreateObject("ZM_Game_04", "btn_prop");
    }

    public override void ConstructFromXML(XmlNode xml)
    {
        base.ConstructFromXML(xml);
        prop = GetControllerAt(0);
        // A count label, an add image and an animation node come from children 4, 5 and 7; the
        // other children get no fields.
        number_text = (TextLabel)GetChildAt(4);
        img_add = (UiImage)GetChildAt(5);
        ani_parent = (AnimBase)GetChildAt(7);
    }

    public int _Prop_refresh = 1;
    public int _Prop_remove = 2;

    public PropButton()
    {
    }
}
