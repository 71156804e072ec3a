/*
 * A lobby dialog that binds its first four children in order: a back button, a list and two
 * StateButtons.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class StatementDialog : UiComponent {
    public UiButton btn_back;
    public UiList list;
    public StateButton state1;
    public StateButton state2;

    public const string URL = "ui://gytj501clb7l2x";

    public StatementDialog()
    {
    }

    public override void ConstructFromXML(XmlNode xml)
    {
        base.ConstructFromXML(xml);
        btn_back = (UiButton)GetChildAt(0);
        list = (UiList)GetChildAt(1);
        // Children 2 and 3 must be created as StateButton, whose URL LobbyPackageBinder registers;
        // otherwise these casts throw.
        state1 = (StateButton)GetChildAt(2);
        state2 = (StateButton)GetChildAt(3);
    }

    new public static StatementDialog CreateInstance()
    {
        return (StatementDialog)ObjectFactory.CreateObject("ZM_Lobby_03", "com_statement");
    }
}
