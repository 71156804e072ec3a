/*
 * A button component that binds child 0 as an image and transition 0 after base construction. The
 * constants and the matching instance fields hold state indices 0 to 3; _Button_up has no
 * initializer, so the int default gives it 0.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class AddButton : UiButton {
    public int _Button_up;
    public const int Button_up = 0;
    public const int Button_down = 1;
    public const int Button_over = 2;
    public const int Button_selectedOver = 3;
    public int _Button_down = 1;
    public int _Button_over = 2;
    public int _Button_selectedOver = 3;
    public UiImage Background;
    public UiTransition PressTransition;

    public const string URL = "ui://g3iqdlgcopwgz";

    new public static AddButton CreateInstance()
    {
        // The package name and item name, not the URL constant, select what is built, and the
        // result is cast to this type.
        return (AddButton)ObjectFactory.CreateObject("ZM_Game_04", "btn_add");
    }

    public override void ConstructFromXML(XmlNode xml)
    {
        base.ConstructFromXML(xml);
        // The base call must run first so that the children exist. If the child at index 0 is not
        // an image, the cast throws InvalidCastException.
        Background = (UiImage)GetChildAt(0);
        PressTransition = GetTransitionAt(0);
    }

    public AddButton()
    {
    }
}
