/*
 * A small component that only caches the text label at child index 2 after base construction;
 * GameView casts its child 5 to this type.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class StageStateView : UiComponent {
    public TextLabel text_level;

    public const string URL = "ui://g3iqdlgcopwgy";

    new public static StageStateView CreateInstance()
    {
        return (StageStateView)ObjectFactory.CreateObject("ZM_Game_04", "com_state");
    }

    public override void ConstructFromXML(XmlNode xml)
    {
        base.ConstructFromXML(xml);
        text_level = (TextLabel)GetChildAt(2);
    }

    public StageStateView()
    {
    }
}
