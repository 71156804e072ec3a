/*
 * A button that caches its first controller after base construction. StatementDialog holds two of
 * these, as its children 2 and 3.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class StateButton : UiButton {
    public UiController state;

    public const string URL = "ui://gytj501clb7l2y";

    public StateButton()
    {
    }

    public override void ConstructFromXML(XmlNode xml)
    {
        base.ConstructFromXML(xml);
        state = GetControllerAt(0);
    }

    new public static StateButton CreateInstance()
    {
        return (StateButton)ObjectFactory.CreateObject("ZM_Lobby_03", "btn_state");
    }
}
