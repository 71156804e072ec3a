/*
 * The mail screen. It caches a two-state controller (0 none, 1 more), a no-mail label, a button,
 * the mail list, a group and four transitions after base construction. Child indices 0 and 1 get
 * no fields.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class MailView : UiComponent {
    public int _Stage_none;
    public const int Stage_none = 0;
    public const int Stage_more = 1;
    public UiController stage;
    public TextLabel text_noTips;
    public UiButton com_gold;
    public UiList list_mail;
    public UiGroup panel;
    public UiTransition show1;
    public UiTransition show2;
    public UiTransition hide1;
    public UiTransition hide2;

    public const string URL = "ui://oi9nwct7m0oh0";

    new public static MailView CreateInstance()
    {
        return (MailView)ObjectFactory.CreateObject("ZM_EMail_20", "com_mail");
    }

    public override void ConstructFromXML(XmlNode xml)
    {
        base.ConstructFromXML(xml);
        stage = GetControllerAt(0);
        text_noTips = (TextLabel)GetChildAt(2);
        com_gold = (UiButton)GetChildAt(3);
        list_mail = (UiList)GetChildAt(4);
        panel = (UiGroup)GetChildAt(5);
        // The transitions are taken by index 0 to 3 in the order show1, show2, hide1, hide2.
        // Reordering transitions in the layout would swap which animation each field plays, with
        // no error, because all four share one type.
        show1 = GetTransitionAt(0);
        show2 = GetTransitionAt(1);
        hide1 = GetTransitionAt(2);
        hide2 = GetTransitionAt(3);
    }

    public int _Stage_more = 1;

    public MailView()
    {
    }
}
