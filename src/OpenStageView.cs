/*
 * A stage-open component that caches a controller, a level label, two animation nodes, a nested
 * tips component and its first transition. The fields bind children 3 to 6 in order, and children
 * 0 to 2 are left unbound.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class OpenStageView : UiComponent {
    public UiController state;
    public TextLabel text_level;
    public AnimBase tips_node;
    public AnimBase tips_node1;
    public UiComponent com_tips;
    public UiTransition ShowTransition;
    public const string URL = "ui://g3iqdlgcopwg13";

    public OpenStageView()
    {
    }

    new public static OpenStageView CreateInstance()
    {
        return (OpenStageView)ObjectFactory.CreateObject("ZM_Game_04", "com_open");
    }

    public override void ConstructFromXML(XmlNode xml)
    {
        base.ConstructFromXML(xml);
        state = GetControllerAt(0);
        text_level = (TextLabel)GetChildAt(3);
        // Both tips nodes are cast to AnimBase, so positions 4 and 5 must both hold that type.
        tips_node = (AnimBase)GetChildAt(4);
        tips_node1 = (AnimBase)GetChildAt(5);
        com_tips = (UiComponent)GetChildAt(6);
        ShowTransition = GetTransitionAt(0);
    }
}
